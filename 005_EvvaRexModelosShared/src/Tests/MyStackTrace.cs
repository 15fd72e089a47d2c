/*
 * Captures where one stack frame points: file, method, line, column and the frame's text form. The
 * string constructor sets only FileName, leaving Method and StackTrace null and both numbers at 0.
 */
using EvvaRex.Modelos.Shared;

using System.Reflection;
using System.Diagnostics;

namespace EvvaRex.Modelos.Shared.Tests
{
    public class MyStackTrace
    {
        public MyStackTrace(string text)
        {
            FileName = text;
        }
        public MyStackTrace(StackFrame stackFrame)
        {
            FileName = stackFrame.GetFileName();
            Method = stackFrame.GetMethod();
            FileLineNumber = stackFrame.GetFileLineNumber();
            FileColumnNumber = stackFrame.GetFileColumnNumber();
            StackTrace = stackFrame.ToString();
        }
        public string FileName { get; set; }
        public MethodBase Method { get; set; }
        public int FileLineNumber { get; set; }
        public int FileColumnNumber { get; set; }
        public string StackTrace { get; set; }
    }
}
