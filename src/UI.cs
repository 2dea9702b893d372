/*
 * Builds the program's windows. Each one is placed at a fixed screen position with one control
 * filling it: an output log, a tab strip of jobs, and the region-operation window, which holds
 * three link controls typed image, region, region and a display control. The output and job
 * windows publish themselves through a static M_instance set in their constructors, so the most
 * recently constructed one is what other code reaches. The region window is one instance created
 * by its static field behind a private constructor.
 */
using System.Drawing;
using System.Windows.Forms;
using VM.Core;

namespace ZenviNo
{
    //输出窗口
    public class UI_Out : Form
    {
        public static UI_Out M_instance;
        public RichTextBox rtb_Output = new RichTextBox();

        public UI_Out()
        {
            M_instance = this;
            Text = "输出";
            Program.Place(this, rtb_Output, 660, 340);
        }

        public void Output(string msg, Color color)
        {
            // Putting the caret at the end before setting SelectionColor makes only the appended
            // text take the new color.
            rtb_Output.SelectionStart = rtb_Output.TextLength;
            rtb_Output.SelectionColor = color;
            rtb_Output.AppendText(msg + "\n");
        }
    }

    //流程窗口, 每个流程一个标签页
    public class UI_Job : Form
    {
        public static UI_Job M_instance;
        public TabControl tbc_jobs = new TabControl();

        public UI_Job()
        {
            M_instance = this;
            Text = "流程";
            Program.Place(this, tbc_jobs, 660, 0);
        }
    }

    //连接控件
    public class LinkControl : UserControl
    {
        public DataType DataType;
    }

    //区域操作窗口
    public class UI_RegionOperat : Form
    {
        /// <summary>
        /// Created on first use of the class. Closing a window shown with Show disposes it, so a
        /// later Show on this instance throws.
        /// </summary>
        public static UI_RegionOperat Instance = new UI_RegionOperat();
        public LinkControl linkControls1 = new LinkControl();
        public LinkControl linkControls2 = new LinkControl();
        public LinkControl linkControls3 = new LinkControl();
        public HWindow_Final hWindow_Final1 = new HWindow_Final();

        UI_RegionOperat()
        {
            Text = "区域操作";
            // Matches the 640 by 480 image that CreateJob stores in each job.
            ClientSize = new Size(640, 480);
            // The order image, region, region matches the tool's Linkstring1 to Linkstring3 set in
            // CreateJob.
            linkControls1.DataType = DataType.Image;
            linkControls2.DataType = DataType.Region;
            linkControls3.DataType = DataType.Region;
            Program.Place(this, hWindow_Final1, 0, 0);
        }
    }
}
