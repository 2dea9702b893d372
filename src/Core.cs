/*
 * Models jobs and their tools. Each constructed Cthread adds itself to the static Jobs list and
 * holds its tools plus a name-keyed dictionary of outputs, which tools read through
 * GetOutputParamByName. A tool finds its own job by searching Jobs for the one whose Tools list
 * contains it. Log appends exception text to a file in the application directory.
 */
using System;
using System.Collections.Generic;
using System.IO;
using HalconDotNet;

namespace VM.Core
{
    //连接的数据类型
    public enum DataType
    {
        Image,
        Region,
    }

    [Serializable]
    public class ModuleParam
    {
        public bool IsUse = true;
    }

    //工具基类
    [Serializable]
    public abstract class ToolBase
    {
        public ModuleParam ModuleParam = new ModuleParam();
        public bool Runtool;

        //取本工具所在的流程
        public Cthread GetJob()
        {
            // Returns the job earliest in Jobs whose Tools holds this tool, or null when no job
            // holds it.
            return Cthread.Jobs.Find(delegate(Cthread job) { return job.Tools.Contains(this); });
        }

        public abstract bool ExeModule();
    }

    //流程
    public class Cthread
    {
        /// <summary>
        /// Each constructor call appends here, so two jobs with one name can both be listed, and
        /// FindJobByName returns the earlier one.
        /// </summary>
        public static List<Cthread> Jobs = new List<Cthread>();
        public string jobName;
        public List<ToolBase> Tools = new List<ToolBase>();
        public Dictionary<string, object> OutputParams = new Dictionary<string, object>();

        public Cthread(string name)
        {
            jobName = name;
            Jobs.Add(this);
        }

        public static Cthread FindJobByName(string name)
        {
            return Jobs.Find(delegate(Cthread job) { return job.jobName == name; });
        }

        //按名称取输出, 类型不符时为null; 没有该名称时抛出异常
        public object GetOutputParamByName(string name, DataType type)
        {
            object value = OutputParams[name];
            if (type == DataType.Image) return value as HImage;
            // Every type other than Image, that is Region, falls through to this cast.
            return value as HRegion;
        }
    }

    public static class Log
    {
        //异常追加到程序目录下的错误日志
        public static void SaveError(Exception ex)
        {
            // AppendAllText creates the file when it is absent, and DateTime.Now is formatted in
            // the current culture.
            File.AppendAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Error.log"), DateTime.Now + " " + ex + "\r\n");
        }
    }
}
