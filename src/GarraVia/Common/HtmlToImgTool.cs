/*
 * Renders a local HTML file into a JPEG snapshot. createImageFile starts a dedicated STA thread
 * and blocks until it ends. That thread hosts a hidden WebBrowser, navigates to the file, and
 * pumps messages while polling the browser's ready state. The capture runs in
 * webBrowserDocumentCompleted, reached either from the DocumentCompleted event or, after a long
 * wait in the Interactive state, by a direct call. The output folder is Settings.BasePath plus
 * "images" and a yyyyMMdd subfolder taken from the instance's time field.
 */
using System;
using System.Threading;
using System.Drawing;
using System.Drawing.Text;
using System.Windows.Forms;
using System.IO;

namespace GarraVia.Common
{
    public class HtmlToImgTool
    {
        /// <summary>
        /// Only its yyyyMMdd form is read, to choose the dated subfolder under images.
        /// </summary>
        private DateTime time;

        public DateTime Time
        {
            get { return time; }
            set { time = value; }
        }
        public HtmlToImgTool(DateTime time)
        {
            this.time = time;
        }

        /// <summary>
        /// The caller blocks until the capture thread returns because of Join. Failures are logged
        /// on the worker thread, not thrown back here. The thread is set to STA because the
        /// WebBrowser control needs a single-threaded apartment.
        /// </summary>
        public void createImageFile(string absoluteFileName)
        {
            Thread thread = new Thread(new ParameterizedThreadStart(saveHtmlAsImage));
            thread.SetApartmentState(ApartmentState.STA);
            Logger.Info("准备启动生成图片的线程：" + thread.ManagedThreadId);
            thread.Start(absoluteFileName);
            thread.Join();
        }

        private void saveHtmlAsImage(object obj)
        {
            string absoluteFileName = obj as string;
            WebBrowser wb = new WebBrowser();
            wb.ScriptErrorsSuppressed = true;
            wb.ScrollBarsEnabled = false;
            wb.Visible = false;
            wb.DocumentCompleted += new WebBrowserDocumentCompletedEventHandler(webBrowserDocumentCompleted);
            try
            {
                // Navigate returns at once; the loop below drives the load to completion on this
                // thread.
                wb.Navigate(absoluteFileName);
                int readyStateCount = 0;
                // Each pass sleeps 100 ms and then calls DoEvents so the browser's messages run
                // here; without DoEvents the ready state would not advance and the event would not
                // fire. Only passes spent in Interactive are counted, so 500 of them is about 50
                // seconds. Time spent in other states is not bounded.
                while (wb.ReadyState != WebBrowserReadyState.Complete)
                {
                    Logger.Info("Thread" + Thread.CurrentThread.ManagedThreadId + "WebBrowserReadyState : " + wb.ReadyState);
                    if (wb.ReadyState == WebBrowserReadyState.Interactive)
                    {
                        readyStateCount++;
                        if (readyStateCount == 500) //大约等50秒还没有变化
                        {
                            // Passing null event args works because the handler reads only the
                            // sender.
                            webBrowserDocumentCompleted(wb, null);
                            break;
                        }
                    }
                    Thread.Sleep(100);
                    Application.DoEvents();
                }
            }
            catch (Exception ex)
            {
                string stack = ex.StackTrace;
                Logger.Error(stack, ex);
            }
            finally
            {
                // Disposal follows the loop, so the capture must already have saved the file by
                // then.
                wb.Dispose();
            }
        }

        private void webBrowserDocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            Bitmap bitmap = null;
            WebBrowser webBrowser1 = (WebBrowser)sender;
            try
            {
                // The image takes the page's file name with a .jpg extension; for example, a page
                // named kw.html is saved as kw.jpg.
                string absoluteFileName = webBrowser1.Url.OriginalString;
                string imgName = Path.GetFileNameWithoutExtension(absoluteFileName);
                string imgFileName = imgName + ".jpg";

                string imgSaveDir = Settings.GetInstance().BasePath + @"\images";
                if (!Directory.Exists(imgSaveDir))
                    Directory.CreateDirectory(imgSaveDir);

                if (!Directory.Exists(imgSaveDir + @"\" + time.ToString("yyyyMMdd")))
                    Directory.CreateDirectory(imgSaveDir + @"\" + time.ToString("yyyyMMdd"));

                string filePath = imgSaveDir + @"\" + time.ToString("yyyyMMdd") + @"\" + imgFileName;

                Logger.Info("正在生成截图" + filePath);

                // The control is sized 950x2100, but the bitmap is 950x1100, so only the top 1100
                // pixels are drawn. The thumbnail then rescales them to 950x1000, about 91% of the
                // drawn height.
                webBrowser1.ClientSize = new Size(950, 2100);
                webBrowser1.ScrollBarsEnabled = false;
                bitmap = new Bitmap(950, 1100);
                webBrowser1.BringToFront();
                webBrowser1.DrawToBitmap(bitmap, webBrowser1.Bounds);
                bitmap = (Bitmap)bitmap.GetThumbnailImage(950, 1000, null, IntPtr.Zero);
                bitmap.Save(filePath, System.Drawing.Imaging.ImageFormat.Jpeg);
                Logger.Info("截图" + filePath + "生成成功！");
            }
            catch (Exception ex)
            {
                Logger.Error("SEMOpewrations.m_WebBrowser_DocumentCompleted:", ex);
            }
            finally
            {
                // By this point the variable holds the thumbnail returned by GetThumbnailImage,
                // and that image is what gets disposed.
                if (bitmap != null)
                    bitmap.Dispose();
            }
        }
    }
}
