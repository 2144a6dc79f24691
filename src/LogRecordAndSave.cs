/*
 * Shows timestamped, tagged lines in an optional RichTextBox and appends the same text to a log
 * file. ShowDetailData builds a bracketed prefix and draws it synchronously on the UI thread. It
 * then queues the full line through the saveText delegate, so SaveLogToTextFile runs on a
 * thread-pool thread and writes under writerLock. CreatNewLogFile opens the writer and is the only
 * place that assigns saveText, so lines are saved only after a file has been opened. CloseLogFile
 * and Dispose close the writer, and the isClosing, isClosed and isSaving flags coordinate closing
 * with writes in flight.
 */
using System;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Drawing;

namespace UniversalProject
{
    public class LogRecordAndSave:IDisposable
    {
        /// <summary>
        /// May be null, in which case lines are only written to the file and never displayed.
        /// </summary>
        private RichTextBox rtb;
        private StreamWriter logWriter;
        public const string timeFormat = "yyyy-MM-dd HH:mm:ss fff";
        /// <summary>
        /// Line limit for the box: once it holds more than this many lines, the next displayed line
        /// clears it first.
        /// </summary>
        private int lines;
        /// <summary>
        /// isClosing and isClosed make SaveLogToTextFile drop lines, and isSaving makes
        /// CloseLogFile return without closing.
        /// </summary>
        private bool isSaving, isClosing, isClosed;
        private string logPath;
        /// <summary>
        /// Stays null until CreatNewLogFile succeeds, and ShowDetailData skips saving while it is
        /// null.
        /// </summary>
        private SaveLogToTextDelegate saveText;
        private delegate void SaveLogToTextDelegate(string _log);
        private delegate void ShowDetailDelegate_String(string _time, string _data, Color _show);
        private delegate void ShowReplaceTheLastMatchString(string _orignal, string _destination);

        public enum Option
        {
            Tx,
            Rx,
            Re,
            Te,
            Er      //错误信息
        }

        public string LogPath
        {
            get { return logPath; }
        }

        public LogRecordAndSave(RichTextBox _rtb, string _path, int _lines)
        {
            rtb = _rtb;
            lines = _lines;            
            // A null path or one of three characters or fewer opens no file, so the instance only
            // displays.
            CreatNewLogFile(_path);
        }

        private object writerLock = new object();
        /// <summary>
        /// 显示数据在RTB
        /// </summary>
        /// <param name="_data"></param>
        /// <param name="_info"></param>
        /// <param name="_option"></param>
        /// <param name="_show"></param>
        /// <param name="_sTime"></param>
        /// <returns></returns>
        public string ShowDetailData(object _data, string _info, string _option, Color _show, string _sTime = null)
        {
            string timeString, dataString = null;
            if (string.IsNullOrEmpty(_sTime))
            {
                timeString = DateTime.Now.ToString(timeFormat);
            }
            else
            {
                timeString = _sTime;
            }
            // The info text is right-aligned to 20 characters and longer text is not cut. For
            // example, option "Tx" and info "Port" give "[time Tx]" followed by 16 spaces, "Port:
            // ".
            dataString = string.Format("[{0} {1}]{2}: ", timeString, _option, _info.PadLeft(20, ' '));

            string dataTemp = null;
            // Any other type, including null, leaves dataTemp null, so only the prefix is shown,
            // saved and returned.
            if (_data is string)
            {
                dataTemp = (string)_data;
            }
            else if (_data is byte[])
            {
                byte[] _byteArray = (byte[])_data;
                dataTemp = UsefullFuncClass.ByteArrayToHexString(_byteArray, 0, _byteArray.Length, true);
            }
            // Drawing finishes before the file write is queued, because RichTextBoxShow uses the
            // blocking Invoke.
            RichTextBoxShow(dataString, dataTemp, _show);
            if (saveText != null)
            {
                // BeginInvoke runs SaveLogToTextFile on a thread-pool thread, and SaveTextCallBack
                // completes the call.
                saveText.BeginInvoke(dataString + dataTemp,
                    new AsyncCallback(SaveTextCallBack), saveText);
            }
            return dataString + dataTemp;
        }

        /// <summary>
        /// Maps each Option to its tag and colour. Er and any value outside the enum both fall to
        /// "Er" in OrangeRed.
        /// </summary>
        public void ShowDetailData(object _data, string _info, Option _option, string _sTime = null)
        {
            string option;
            Color optionColor;
            switch (_option)
            {
                case Option.Tx:
                    option = "Tx"; optionColor = Color.Red; break;
                case Option.Rx:
                    option = "Rx"; optionColor = Color.Blue; break;
                case Option.Re:
                    option = "Re"; optionColor = Color.Green; break;
                case Option.Te:
                    option = "Te"; optionColor = Color.DarkRed; break;
                default:
                    option = "Er"; optionColor = Color.OrangeRed; break;
            }
            ShowDetailData(_data, _info, option, optionColor, _sTime);
        }

        /// <summary>
        /// The first argument receives the bracketed prefix, which is drawn in gray, and the second
        /// receives the payload, drawn in the given colour.
        /// </summary>
        private void RichTextBoxShow(string _time, string _data, Color _show)
        {
            if (rtb != null)
            {
                if (rtb.InvokeRequired)
                {
                    ShowDetailDelegate_String temp = new ShowDetailDelegate_String(
                        RichTextBoxShow);
                    // Invoke blocks the calling thread until the UI thread has drawn the line.
                    rtb.Invoke(temp, new object[] { _time, _data, _show });
                    return;
                }
                else
                {
                    if (rtb.IsDisposed)
                        return;
                    else
                    {
                        //自动清空RTB内容，以免无限制占用内存
                        if (rtb.Lines.Length > lines) rtb.Text = null;
                        // Moving the selection to the end before setting SelectionColor makes that
                        // colour apply to the text appended next.
                        rtb.SelectionStart = rtb.TextLength;
                        rtb.SelectionColor = Color.Gray;
                        rtb.AppendText(_time);
                        rtb.SelectionStart = rtb.TextLength;
                        rtb.SelectionColor = _show;
                        rtb.AppendText(_data + "\n");
                        rtb.ScrollToCaret();    //跳转到已经输入文本的插入符位置。
                    }
                }
            }
        }

        /// <summary>
        /// Replaces every match of _old, but only within the last line of text in the box. An empty
        /// or null _old appends _new as it is.
        /// </summary>
        public void ShowReplaceTheLastMatchFunction(string _old, string _new)
        {
            if (rtb.InvokeRequired)
            {
                ShowReplaceTheLastMatchString temp = new ShowReplaceTheLastMatchString(
                    ShowReplaceTheLastMatchFunction);
                rtb.Invoke(temp, new object[] { _old, _new });
                return;
            }
            else
            {
                // An empty box is left unchanged.
                if (rtb.Lines.Length < 1) return;
                if (string.IsNullOrEmpty(_old) == true)
                {
                    rtb.AppendText(_new);
                    return;
                }
                string[] allLines = rtb.Lines;
                // Shown lines end with "\n", so an empty last line stands for the line before it.
                int last = allLines.Length - 1;
                if (allLines[last].Length == 0 && last > 0) last--;
                // The last line of text is the last place its own text occurs. Each match is
                // replaced through the selection, which keeps the colours in the box.
                string text = rtb.Text;
                int at = text.IndexOf(_old, text.LastIndexOf(allLines[last], StringComparison.Ordinal),
                    StringComparison.Ordinal);
                // Each search resumes at SelectionStart, which lies just after the inserted text.
                // Because of this, a _new that contains _old is not matched again. For example, a
                // last line "ab ab" with _old "ab" and _new "x" becomes "x x".
                for (; at >= 0; at = rtb.Text.IndexOf(_old, rtb.SelectionStart, StringComparison.Ordinal))
                {
                    rtb.Select(at, _old.Length);
                    rtb.SelectedText = _new;
                }
            }
        }


        /// <summary>
        /// 文本回调结束
        /// </summary>
        /// <param name="_result"></param>
        private void SaveTextCallBack(IAsyncResult _result)
        {
            // EndInvoke completes the queued call and rethrows, on this callback thread, any
            // exception SaveLogToTextFile raised.
            saveText.EndInvoke(_result);
        }

        /// <summary>
        /// 写文本
        /// </summary>
        /// <param name="_log"></param>
        public void SaveLogToTextFile(string _log)
        {
            // The flags are checked before taking the lock, so a line queued while closing is
            // dropped.
            if (isClosing || isClosed) return;
            lock (writerLock)
            {
                isSaving = true;
                if (logWriter != null)
                    logWriter.WriteLine(_log);
                isSaving = false;
            }
        }

        /// <summary>
        /// 创建新log文件
        /// </summary>
        /// <param name="_path"></param>
        public void CreatNewLogFile(string _path)
        {
            // After a null or short path, Dispose closes any open writer. saveText keeps its
            // delegate, so later lines reach SaveLogToTextFile, find no writer and are not
            // written.
            if (_path != null && _path.Length > 3)
            {
                try
                {
                    //首先关闭以前的文件
                    if (this.logWriter != null)
                        this.logWriter.Close();

                    //然后打开新的文件                    
                    this.logWriter = new StreamWriter(_path, true, Encoding.Default);
                    // The file is opened for appending, and AutoFlush pushes every line to disk as
                    // soon as it is written.
                    this.logWriter.AutoFlush = true;
                    this.saveText = new SaveLogToTextDelegate(SaveLogToTextFile);
                    this.logPath = _path;
                    this.isClosed = false;
                }
                catch
                {
                    // Any failure while closing the old file or opening the new one surfaces as
                    // this one exception type, and the original exception is not kept.
                    throw new Exception("路径不可用");
                }
            }
            else
                this.Dispose();
        }

        /// <summary>
        /// 关闭txt文件
        /// </summary>
        public void CloseLogFile()
        {
            // A write in progress makes this call return with nothing closed.
            if (isSaving) return;
            isClosing = true;
            if (logWriter != null) this.Dispose();          
            isClosing = false;
            // Lines are dropped from here until CreatNewLogFile resets isClosed.
            isClosed = true;
        }

        /// <summary>
        /// 释放文件资源
        /// </summary>
        public void Dispose()
        {
            if (this.logWriter != null)
            {
                lock (writerLock)
                {
                    // Checked again inside the lock because another thread may have closed the
                    // writer after the outer check.
                    if (this.logWriter != null)
                        this.logWriter.Close();
                    this.logWriter = null;
                }
            }
        }
    }
}
