/*
 * Combines two regions read from upstream job outputs with a region set operation. ExeModule first
 * calls GetData. GetData looks up the job lazily, then reads the image and both regions by their
 * link strings, using the data types chosen in the UI_RegionOperat link controls. When that form
 * is visible, GetData also draws what it read. ExeModule then applies the operation chosen by
 * RegionOperattype to Region1 and Region2 and stores the result in OutRegion. Fields keep their
 * values between runs, so a null link string leaves the value read on an earlier call in place.
 */
using VM.Core;
using System;
using System.ComponentModel;
using System.Xml.Serialization;
using System.Drawing.Design;

namespace ZenviNo
{
    [Serializable()]
    [Category("检测识别"), DisplayName("区域操作")]

    public class RegionOperat : ToolBase
    {
        #region 初始化变量
        /// <summary>
        /// These hold the output names of the upstream image, the first region and the second
        /// region; a null name skips that read.
        /// </summary>
        internal string Linkstring1 = null;
        internal string Linkstring2 = null;
        internal string Linkstring3 = null;
        object sender1 = new object();
        object sender2 = new object();
        object sender3 = new object();
        HalconDotNet.HRegion Region1 = new HalconDotNet.HRegion();
        HalconDotNet.HRegion Region2 = new HalconDotNet.HRegion();
        HalconDotNet.HRegion OutRegion = new HalconDotNet.HRegion();
        /// <summary>
        /// This field is excluded from serialization; GetData fetches it again from the base class
        /// on first use.
        /// </summary>
        [NonSerialized]
        Cthread job;
        HalconDotNet.HImage Image;
        /// <summary>
        /// This selects the operation in ExeModule and defaults to difference.
        /// </summary>
        internal RegionOperatenum RegionOperattype = RegionOperatenum.difference;
        #endregion

        //取Halcon数据
        internal void GetData()
        {
            try
            {
                if (job == null)
                {
                    // The job is looked up once and reused on later runs.
                    job = base.GetJob();
                }
                if (Linkstring1 != null)
                {
                    DataType des = UI_RegionOperat.Instance.linkControls1.DataType;
                    sender1 = job.GetOutputParamByName(Linkstring1, des);
                    // If the linked output is not an HImage, the cast throws and control passes to
                    // the catch below.
                    Image = (HalconDotNet.HImage)sender1;
                }
                if (Linkstring2 != null)
                {
                    if (Region1 == null) Region1 = new HalconDotNet.HRegion();
                    DataType des = UI_RegionOperat.Instance.linkControls2.DataType;
                    sender2 = job.GetOutputParamByName(Linkstring2, des);
                    Region1 = (HalconDotNet.HRegion)sender2;
                }
                if (Linkstring3 != null)
                {
                    if (Region2 == null) Region2 = new HalconDotNet.HRegion();
                    DataType des = UI_RegionOperat.Instance.linkControls3.DataType;
                    sender3 = job.GetOutputParamByName(Linkstring3, des);
                    Region2 = (HalconDotNet.HRegion)sender3;

                }

                if (Image != null)
                {
                    if (UI_RegionOperat.Instance.Visible)
                    {
                        // The image is drawn only when this tool's job is the job in the selected
                        // tab, while the regions below are drawn whenever the form is visible.
                        if (job.jobName == Cthread.FindJobByName(UI_Job.M_instance.tbc_jobs.SelectedTab.Text).jobName)
                        {
                            UI_RegionOperat.Instance.hWindow_Final1.HobjectToHimage(Image);
                        }
                    }
                }
                if (Region1 != null)
                {
                    if (UI_RegionOperat.Instance.Visible)
                    {
                        UI_RegionOperat.Instance.hWindow_Final1.DispObj(Region1,"green");

                    }
                }
                if (Region2 != null)
                {
                    if (UI_RegionOperat.Instance.Visible)
                    {
                        UI_RegionOperat.Instance.hWindow_Final1.DispObj(Region2,"green");

                    }
                }
            }
            catch
            {
                // A failed link or cast is passed on, so ExeModule logs it and reports failure.
                UI_Out.M_instance.Output("获取数据失败", System.Drawing.Color.Red);
                throw;
            }
        }

        //执行函数
        public override bool ExeModule()
        {
            try
            {
                // When the module is disabled, nothing is computed and the method still returns
                // true, leaving OutRegion as it was.
                if (base.ModuleParam.IsUse)
                {
                    //取值
                    GetData();
                    if (OutRegion == null) OutRegion = new HalconDotNet.HRegion();

                    switch (RegionOperattype)
                    {
                        case RegionOperatenum.difference:
                            // Difference keeps the parts of Region1 not covered by Region2, so
                            // operand order matters here, unlike intersection or union.
                            OutRegion = Region1.Difference(Region2);
                           break;
                        case RegionOperatenum.intersection:
                            OutRegion = Region1.Intersection(Region2);
                            break;
                        case RegionOperatenum.unint2:
                            OutRegion = Region1.Union2(Region2);
                            break;
                        case RegionOperatenum.complement:
                            OutRegion = Region1.SymmDifference(Region2);
                            break;
                    }
                    // The result is drawn in red, over the green inputs, only when Runtool is set.
                    if (Runtool)
                    {
                        UI_RegionOperat.Instance.hWindow_Final1.DispObj(OutRegion, "red");

                    }
                }
                return true;
            }                  
            catch (Exception ex)
            {
                // Any failure, including one rethrown from GetData, is logged and reported as
                // false.
                Log.SaveError(ex);
                return false;
            }
        }

    }

    /// <summary>
    /// ExeModule's switch has one case for each of these four values.
    /// </summary>
    [Serializable]
    internal enum RegionOperatenum
    {
        difference,
        intersection,
        unint2,
        complement,

    }
}
