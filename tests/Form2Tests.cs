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
    private readonly string dir = Path.Combine(Path.GetTempPath(), "dio" + Guid.NewGuid().ToString("N"));
    private Form2 form;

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

    private void Open()
    {
        form = new Form2();
        form.Show();
        Pump(200);
    }

    private DataGridView Grid { get { return (DataGridView)form.Controls["dataGridView1"]; } }

    private ToolStripItem Menu(string name) { return form.MainMenuStrip.Items[name]; }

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
        Assert.Equal(3, Grid.Rows.Count);
        Assert.Equal("bg.bmp", Grid.Rows[0].Cells["BackImg"].Value);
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
        Grid.CurrentCell = Grid.Rows[0].Cells["Speed"];
        form.Bounds = new Rectangle(12, 34, 640, 320);
        Pump(100);
        Menu("閉じるToolStripMenuItem").PerformClick();
        Pump(100);
        Assert.True(form.IsDisposed);
        string xml = File.ReadAllText(Path.Combine(dir, "DioDef.xml"));
        Assert.Contains("<BackImg>edited.bmp</BackImg>", xml);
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
            Grid.CurrentCell = Grid.Rows[0].Cells[column.Index];
            Assert.Equal(imageColumns.Contains(column.Name), Menu("ファイル名参照ToolStripMenuItem").Enabled);
        }
    }
}
