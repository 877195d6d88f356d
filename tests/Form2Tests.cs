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
