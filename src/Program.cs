/*
 * Entry point that builds one job from the command-line arguments, shows the output and
 * region-operation windows, runs the job's region tool once, and then starts the message loop of
 * the job window. The job window is created first because CreateJob adds a tab through
 * UI_Job.M_instance.
 */
using System;
using System.Windows.Forms;
using HalconDotNet;
using VM.Core;

namespace ZenviNo
{
    static class Program
    {
        //参数: 操作类型, 一或两个矩形
        [STAThread]
        static void Main(string[] args)
        {
            UI_Job job = new UI_Job();
            UI_Out output = new UI_Out();
            RegionOperat tool = CreateJob("流程1", args);
            output.Show();
            UI_RegionOperat.Instance.Show();
            tool.ExeModule();
            Application.Run(job);
        }

        //建立流程: 输出图像与区域, 加入连接好的区域操作
        internal static RegionOperat CreateJob(string name, string[] args)
        {
            Cthread thread = new Cthread(name);
            UI_Job.M_instance.tbc_jobs.TabPages.Add(name);
            thread.OutputParams["图像"] = new HImage("byte", 640, 480);
            // args[0] is the operation, so regions start at index 1 and are keyed 区域1, 区域2 and so
            // on. Each argument is row1,column1,row2,column2; fewer than four numbers throws on
            // indexing, and a non-number throws in int.Parse.
            for (int i = 1; i < args.Length; i++)
            {
                string[] p = args[i].Split(',');
                thread.OutputParams["区域" + i] = new HRegion(int.Parse(p[0]), int.Parse(p[1]), int.Parse(p[2]), int.Parse(p[3]));
            }
            RegionOperat tool = new RegionOperat();
            // The link names are fixed, so a call with one rectangle leaves 区域2 out of
            // OutputParams.
            tool.Linkstring1 = "图像";
            tool.Linkstring2 = "区域1";
            tool.Linkstring3 = "区域2";
            // Enum.Parse is case-sensitive and throws for a name not in RegionOperatenum. Empty
            // args throws here, after the job and its tab already exist.
            tool.RegionOperattype = (RegionOperatenum)Enum.Parse(typeof(RegionOperatenum), args[0]);
            tool.Runtool = true;
            thread.Tools.Add(tool);
            return tool;
        }

        //窗口并排放置, 控件填满窗口
        internal static void Place(Form form, Control control, int left, int top)
        {
            // Without Manual, the Location set here would be ignored when the form is first shown.
            form.StartPosition = FormStartPosition.Manual;
            form.Location = new System.Drawing.Point(left, top);
            control.Dock = DockStyle.Fill;
            form.Controls.Add(control);
        }
    }
}
