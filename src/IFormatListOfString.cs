using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Windows.Forms;



namespace UniversalProject
{
    ///<summary>     
    ///针对于MVC框架初步嵌入的有效类
    ///这个相关定义的函数尽量独立运行
    ///不要引用过多其他的类，防止互补可见
    ///但是关联实在太多的情况下，建一个类的Tag相互引用
    ///不关联的类尽量用一个文件，在这个文件的前面加上using System，using System.Text等头文件
    ///这样可以防止太多的cs文件，对类代码归类整理
    ///debug: using this for 3.5 in VS2008
    ///<summary> 

    public interface IFormatListOfString
    {
        /// <summary>
        /// Adds the given formatter's contents to this one and returns a FormatListOfStringForShow.
        /// </summary>
        FormatListOfStringForShow AddStringList(FormatListOfStringForShow _format);
        /// <summary>
        /// Hides object.ToString and returns the content as separate lines.
        /// </summary>
        List<string> ToString();
    }

    /// <summary>
    /// Holds the lines that UsefullFuncClass.ListStringUion formats, one entry a line, instead of
    /// joining them.
    /// </summary>
    public class FormatListOfStringForShow : IFormatListOfString
    {
        private List<string> lines;

        public FormatListOfStringForShow(string title, List<string[]> _data)
        {
            lines = new List<string>(UsefullFuncClass.ListStringUion(title, _data).Split(
                new char[] { '\n' }, StringSplitOptions.RemoveEmptyEntries));
        }

        public FormatListOfStringForShow AddStringList(FormatListOfStringForShow _format)
        {
            lines.AddRange(_format.lines);
            return this;
        }

        public new List<string> ToString()
        {
            return lines;
        }
    }
}
