/*
 * Drives Form2 through xUnit tests that write a definition XML and bitmaps into a fresh temp
 * folder, point Class1 at it, open the form and pump the message loop so its timer and painting
 * run. Menu items are clicked by name, and results are read from the grid, the saved XML, Class1
 * and a capture of pictureBox1. Motion is checked by locating the red icon in two captures taken
 * half a second apart and measuring its turn about the rail's centre.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using WindowsFormsApplication1;
using Xunit;

// Class1 holds static settings, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class Form2Tests : IDisposable
{
    /// <summary>
    /// Each test instance gets its own folder, so files from one test never reach another; Dispose
    /// deletes it.
    /// </summary>
    private readonly string dir = Path.Combine(Path.GetTempPath(), "dio" + Guid.NewGuid().ToString("N"));
    private Form2 form;

    /// <summary>
    /// Resets the Class1 statics the tests rely on, since values left by an earlier test or by
    /// Form2 would otherwise carry over.
    /// </summary>
    public Form2Tests()
    {
        Directory.CreateDirectory(dir);
        Class1.pblnDioramaExec = false;
        Class1.pstrImgDir = dir;
        Class1.pstrFileDir = dir + Path.DirectorySeparatorChar;
        Class1.pintImgWidth = 400;
        Class1.pintImgHeight = 300;
    }

    public void Dispose()
    {
        if (form != null && !form.IsDisposed)
            form.Close();
        Directory.Delete(dir, true);
    }

    /// <summary>
    /// Keeps processing window messages for the given time, so timer ticks, menu actions and
    /// repaints happen while the test waits; a plain Sleep would freeze the form.
    /// </summary>
    private static void Pump(int ms)
    {
        Stopwatch sw = Stopwatch.StartNew();
        while (sw.ElapsedMilliseconds < ms)
        {
            Application.DoEvents();
            System.Threading.Thread.Sleep(5);
        }
    }

    // Each row: BackImg, BackClr, PosX, PosY, RailImg, Clockwise, Speed, ObjImg1, ObjClr.
    private void WriteDefinition(params string[][] rows)
    {
        string[] names = { "BackImg", "BackClr", "PosX", "PosY", "RailImg", "Clockwise", "Speed", "ObjImg1", "ObjClr" };
        string xml = "<?xml version=\"1.0\" standalone=\"yes\"?>\n<DataSet1>\n";
        // SeqNo counts rows from 1, and an empty string leaves that element out, so the loaded row
        // has no value in that column.
        for (int r = 0; r < rows.Length; r++)
        {
            xml += "  <DioDef><SeqNo>" + (r + 1) + "</SeqNo>";
            for (int c = 0; c < names.Length; c++)
                if (rows[r][c] != "")
                    xml += "<" + names[c] + ">" + rows[r][c] + "</" + names[c] + ">";
            xml += "</DioDef>\n";
        }
        File.WriteAllText(Path.Combine(dir, "DioDef.xml"), xml + "</DataSet1>\n");
    }

    private void SaveBmp(string name, int width, int height, Action<Graphics> draw)
    {
        using (Bitmap bmp = new Bitmap(width, height, PixelFormat.Format24bppRgb))
        {
            using (Graphics g = Graphics.FromImage(bmp))
                draw(g);
            bmp.Save(Path.Combine(dir, name), ImageFormat.Bmp);
        }
    }

    // A 200x100 green background with a blue 20x20 square at (10,10), a rail that is the outline
    // of the rectangle (100,100)-(300,250), and a 20x10 red icon.
    private void WriteImages()
    {
        SaveBmp("bg.bmp", 200, 100, g => { g.Clear(Color.Lime); g.FillRectangle(Brushes.Blue, 10, 10, 20, 20); });
        SaveBmp("rail.bmp", 400, 300, g => { g.Clear(Color.White); g.DrawRectangle(Pens.Black, 100, 100, 200, 150); });
        SaveBmp("car.bmp", 20, 10, g => g.Clear(Color.Red));
    }

    private void Open()
    {
        form = new Form2();
        form.Show();
        Pump(200);
    }

    // Opens a one-row definition over the test images and clicks 風景の表示.
    private void Show(params string[] row)
    {
        WriteImages();
        WriteDefinition(row);
        Open();
        Menu("ジオラマ表示ToolStripMenuItem").PerformClick();
        Pump(1500);
    }

    private DataGridView Grid { get { return (DataGridView)form.Controls["dataGridView1"]; } }

    private ToolStripItem Menu(string name) { return form.MainMenuStrip.Items[name]; }

    /// <summary>
    /// Renders the picture box into a new bitmap of its own size, so pixels are read in the box's
    /// coordinates.
    /// </summary>
    private Bitmap Picture()
    {
        Control box = form.Controls["pictureBox1"];
        Bitmap bmp = new Bitmap(box.Width, box.Height);
        box.DrawToBitmap(bmp, new Rectangle(0, 0, box.Width, box.Height));
        return bmp;
    }

    // The centre of the red icon's pixels in the picture.
    private static PointF IconAt(Bitmap bmp)
    {
        // Averages the coordinates of strongly red pixels; the 20x10 icon gives 200 such pixels
        // when fully shown, and more than 20 are needed to count it as drawn.
        long x = 0, y = 0, n = 0;
        for (int i = 0; i < bmp.Width; i++)
            for (int j = 0; j < bmp.Height; j++)
            {
                Color c = bmp.GetPixel(i, j);
                if (c.R > 200 && c.G < 60 && c.B < 60) { x += i; y += j; n++; }
            }
        Assert.True(n > 20, "the icon is drawn");
        return new PointF((float)x / n, (float)y / n);
    }

    // The turn of the icon about the rail's centre between two frames: positive is clockwise on screen.
    private float Turn(PointF p1, PointF p2)
    {
        // The rail rectangle (100,100)-(300,250) centres on (200,175). Screen y grows downward, so
        // the cross product is positive for clockwise turns: from (300,175) to (200,250), offsets
        // (100,0) and (0,75), it gives 100*75 - 0*0 = 7500.
        float x1 = p1.X - 200, y1 = p1.Y - 175, x2 = p2.X - 200, y2 = p2.Y - 175;
        return x1 * y2 - y1 * x2;
    }

    private static bool NearRail(PointF p)
    {
        // True inside the rail rectangle widened by 20 on each side but not inside it narrowed by
        // 20, a band 40 pixels wide along the outline.
        return p.X > 80 && p.X < 320 && p.Y > 80 && p.Y < 270
            && !(p.X > 120 && p.X < 280 && p.Y > 120 && p.Y < 230);
    }

    [Fact]
    public void StartOpensInDefinitionModeWithClass1Window()
    {
        Class1.pintLeft = 30;
        Class1.pintTop = 40;
        Class1.pintWidth = 800;
        Class1.pintHeight = 450;
        Open();
        Assert.Equal("ジオラマ", form.Text);
        Assert.Equal(new Rectangle(30, 40, 800, 450), form.Bounds);
        Assert.True(Grid.Visible);
        Assert.False(form.Controls["pictureBox1"].Visible);
        Assert.True(Menu("閉じるToolStripMenuItem").Visible);
        Assert.True(Menu("ジオラマ表示ToolStripMenuItem").Visible);
        Assert.True(Menu("ファイル名参照ToolStripMenuItem").Visible);
        Assert.False(Menu("ジオラマ定義ToolStripMenuItem").Visible);
    }

    [Fact]
    public void SavedDefinitionAppearsInGrid()
    {
        WriteDefinition(new[] { "bg.bmp", "None", "5", "6", "rail.bmp", "右回", "3", "car.bmp", "White" },
                        new[] { "b2.bmp", "Blue", "7", "8", "", "左回", "2", "", "Red" });
        Open();
        // Two saved rows plus the grid's placeholder row for new entries.
        Assert.Equal(3, Grid.Rows.Count);
        Assert.Equal("bg.bmp", Grid.Rows[0].Cells["BackImg"].Value);
        // Numeric columns load as short, so the value only compares equal to a short.
        Assert.Equal((short)3, Grid.Rows[0].Cells["Speed"].Value);
        Assert.Equal("左回", Grid.Rows[1].Cells["Clockwise"].Value);
        Assert.Equal((short)8, Grid.Rows[1].Cells["PosY"].Value);
        Assert.True(Grid.Rows[2].IsNewRow);
    }

    [Fact]
    public void CloseSavesEditedDefinitionAndWindowPlace()
    {
        WriteDefinition(new[] { "bg.bmp", "None", "0", "0", "rail.bmp", "右回", "3", "car.bmp", "White" });
        Open();
        Grid.CurrentCell = Grid.Rows[0].Cells["BackImg"];
        Grid.BeginEdit(true);
        Grid.EditingControl.Text = "edited.bmp";
        // Moving the current cell ends the edit and commits the new text before the form closes.
        Grid.CurrentCell = Grid.Rows[0].Cells["Speed"];
        form.Bounds = new Rectangle(12, 34, 640, 320);
        Pump(100);
        Menu("閉じるToolStripMenuItem").PerformClick();
        Pump(100);
        Assert.True(form.IsDisposed);
        string xml = File.ReadAllText(Path.Combine(dir, "DioDef.xml"));
        Assert.Contains("<BackImg>edited.bmp</BackImg>", xml);
        // The old name must be gone, showing the edit replaced the row's value rather than adding
        // a row.
        Assert.DoesNotContain("bg.bmp", xml);
        Assert.Contains("<RailImg>rail.bmp</RailImg>", xml);
        Assert.Equal(new[] { 12, 34, 640, 320 }, new[] { Class1.pintLeft, Class1.pintTop, Class1.pintWidth, Class1.pintHeight });
    }

    [Fact]
    public void FileNameReferenceIsEnabledOnImageColumnsOnly()
    {
        Open();
        string[] imageColumns = { "BackImg", "RailImg", "ObjImg1", "ObjImg2", "ObjImg3", "ObjImg4", "ObjImg5" };
        foreach (DataGridViewColumn column in Grid.Columns)
        {
            // Selecting each cell in turn updates the menu item's Enabled state, which is checked
            // per column.
            Grid.CurrentCell = Grid.Rows[0].Cells[column.Index];
            Assert.Equal(imageColumns.Contains(column.Name), Menu("ファイル名参照ToolStripMenuItem").Enabled);
        }
    }

    [Fact]
    public void ShowPlacesBackgroundAndMovesIconAlongRailBothWays()
    {
        Show("bg.bmp", "Blue", "50", "30", "rail.bmp", "右回", "4", "car.bmp", "White");
        Assert.False(Grid.Visible);
        Bitmap first = Picture();
        // With PosX 50 and PosY 30, (55,35) is background offset (5,5) and stays lime. (45,25)
        // lies outside the image and (70,50) is offset (20,20) inside the blue square, yet both
        // are expected white, so BackClr Blue is made transparent.
        Assert.Equal(Color.Lime.ToArgb(), first.GetPixel(55, 35).ToArgb());
        Assert.Equal(Color.White.ToArgb(), first.GetPixel(45, 25).ToArgb());
        Assert.Equal(Color.White.ToArgb(), first.GetPixel(70, 50).ToArgb());
        PointF p1 = IconAt(first);
        Pump(500);
        PointF p2 = IconAt(Picture());
        Assert.True(NearRail(p1) && NearRail(p2), p1 + " " + p2);
        Assert.True(Turn(p1, p2) > 0, "clockwise: " + p1 + " -> " + p2);

        // Back in definition mode the direction is switched to 左回 and playback restarted, so the
        // icon must now turn the other way.
        Menu("ジオラマ定義ToolStripMenuItem").PerformClick();
        Grid.Rows[0].Cells["Clockwise"].Value = "左回";
        Menu("ジオラマ表示ToolStripMenuItem").PerformClick();
        Pump(1500);
        p1 = IconAt(Picture());
        Pump(500);
        p2 = IconAt(Picture());
        Assert.True(NearRail(p1) && NearRail(p2), p1 + " " + p2);
        Assert.True(Turn(p1, p2) < 0, "anticlockwise: " + p1 + " -> " + p2);
    }

    [Fact]
    public void ShowDrawsBackgroundOfRowWithoutRail()
    {
        // Empty PosX and PosY leave the background at the origin, and BackClr None keeps the blue
        // square visible at (15,15).
        Show("bg.bmp", "None", "", "", "", "", "", "", "");
        Bitmap bmp = Picture();
        Assert.Equal(Color.Lime.ToArgb(), bmp.GetPixel(100, 50).ToArgb());
        Assert.Equal(Color.Blue.ToArgb(), bmp.GetPixel(15, 15).ToArgb());
    }

    // Each tick replaces a full-size frame and icon layer; the ones replaced must be freed.
    [Fact]
    public void PlaybackFreesTheBitmapsOfPastTicks()
    {
        // A large picture size makes bitmaps left unfreed after each tick show up quickly in the
        // working set.
        Class1.pintImgWidth = 1600;
        Class1.pintImgHeight = 1200;
        Show("bg.bmp", "None", "0", "0", "rail.bmp", "右回", "4", "car.bmp", "White");
        long before = Process.GetCurrentProcess().WorkingSet64;
        Pump(1500);
        long grown = Process.GetCurrentProcess().WorkingSet64 - before;
        // 40 << 20 is 40 MB, and shifting the growth right by 20 reports it in MB.
        Assert.True(grown < 40 << 20, "grew by " + (grown >> 20) + " MB");
    }

    [Fact]
    public void DefinitionStopsAnimationAndShowsGrid()
    {
        Show("bg.bmp", "None", "0", "0", "rail.bmp", "", "4", "car.bmp", "White");
        Menu("ジオラマ定義ToolStripMenuItem").PerformClick();
        Pump(200);
        Assert.True(Grid.Visible);
        PointF p1 = IconAt(Picture());
        Pump(500);
        // An unchanged icon centre after half a second shows the animation no longer moves it.
        Assert.Equal(p1, IconAt(Picture()));
    }

    [Fact]
    public void PlaybackStartsWithoutClickWhenSetBeforeOpening()
    {
        WriteImages();
        WriteDefinition(new[] { "bg.bmp", "None", "0", "0", "rail.bmp", "右回", "4", "car.bmp", "White" });
        Class1.pblnDioramaExec = true;
        Open();
        Pump(1300);
        Assert.False(Grid.Visible);
        PointF p1 = IconAt(Picture());
        Pump(500);
        Assert.NotEqual(p1, IconAt(Picture()));
    }
}
