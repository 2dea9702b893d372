/*
 * xUnit tests that build jobs through Program.CreateJob and read the result from pixels of the
 * region window's display, sampling four points on the diagonal for red, green or gray. The static
 * constructor creates the job and output windows that CreateJob and error reporting reach through
 * their static instances. The instance constructor clears the display, so each test sees only its
 * own drawing.
 */
using System;
using System.Drawing;
using System.IO;
using Xunit;
using ZenviNo;

//窗口是单实例, 测试在一个类中依次运行
public class RegionOperatTests
{
    static HWindow_Final window = UI_RegionOperat.Instance.hWindow_Final1;

    static RegionOperatTests()
    {
        new UI_Job();
        new UI_Out();
        UI_RegionOperat.Instance.Show();
    }

    public RegionOperatTests()
    {
        window.Image = null;
    }

    //流程1 的标签页最先加入, 一直选中; 区域1 与 区域2 在 7,7 处重叠
    static RegionOperat Job(params string[] args)
    {
        // Every call adds a new job and a new tab even under the same name, so Cthread.Jobs grows
        // across tests.
        return Program.CreateJob("流程1", args);
    }

    //只在区域1, 重叠, 只在区域2, 区域外: R 红, G 绿, . 灰色图像
    static string Shown()
    {
        string shown = "";
        // With rectangles 0,0,9,9 and 5,5,14,14, point 2 lies only in the first, 7 in both, 12
        // only in the second and 20 in neither.
        foreach (int at in new int[] { 2, 7, 12, 20 })
        {
            int c = ((Bitmap)window.Image).GetPixel(at, at).ToArgb();
            // Any other color reads as ?, such as the transparent pixels of a bitmap that DispObj
            // creates when the display was empty.
            shown += c == Color.Red.ToArgb() ? "R" : c == Color.Green.ToArgb() ? "G" : c == Color.Gray.ToArgb() ? "." : "?";
        }
        return shown;
    }

    /// <summary>
    /// For example, difference keeps region 1 minus region 2, which is only point 2, so red shows
    /// there while the green inputs remain at 7 and 12.
    /// </summary>
    [Theory]
    [InlineData("difference", "RGG.")]
    [InlineData("intersection", "GRG.")]
    [InlineData("unint2", "RRR.")]
    [InlineData("complement", "RGR.")]
    public void OperationShowsResultInRed(string type, string shown)
    {
        Assert.True(Job(type, "0,0,9,9", "5,5,14,14").ExeModule());
        Assert.Equal(shown, Shown());
    }

    [Fact]
    public void InputsShownInGreenImageOnlyForSelectedJob()
    {
        RegionOperat tool = Job("difference", "0,0,9,9", "5,5,14,14");
        // With Runtool false, the expected GGG. has the green inputs over the gray image and no
        // red result.
        tool.Runtool = false;
        tool.ExeModule();
        Assert.Equal("GGG.", Shown());

        window.Image = null;
        // A job whose tab is not selected is expected to give RGG?, so no image was drawn before
        // the regions.
        Program.CreateJob("流程2", new string[] { "difference", "0,0,9,9", "5,5,14,14" }).ExeModule();
        Assert.Equal("RGG?", Shown());
    }

    [Fact]
    public void SwitchedOffStepDoesNothing()
    {
        RegionOperat tool = Job("difference", "0,0,9,9", "5,5,14,14");
        // Expected to return true yet leave the cleared display untouched.
        tool.ModuleParam.IsUse = false;
        Assert.True(tool.ExeModule());
        Assert.Null(window.Image);
    }

    [Fact]
    public void FailuresAreReportedAndLogged()
    {
        var output = UI_Out.M_instance.rtb_Output;
        output.Clear();
        // With one rectangle, 区域2 is missing from the job's outputs, and the test expects false
        // and the message 获取数据失败 in red.
        Assert.False(Job("difference", "0,0,9,9").ExeModule());
        output.Select(output.Text.IndexOf("获取数据失败"), 6);
        Assert.Equal(Color.Red.ToArgb(), output.SelectionColor.ToArgb());

        string log = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Error.log");
        // Deleting first makes the text read later come from this run only.
        File.Delete(log);
        RegionOperat tool = Job("difference", "0,0,9,9", "5,5,14,14");
        // An image where a region is expected comes back as null from the as cast, and the test
        // expects this to end in a logged NullReferenceException.
        tool.Linkstring2 = "图像";
        Assert.False(tool.ExeModule());
        Assert.Contains("NullReferenceException", File.ReadAllText(log));
    }
}
