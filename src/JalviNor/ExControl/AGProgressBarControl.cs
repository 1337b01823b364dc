using System.Windows.Forms;

namespace JalviNor.ExControl
{
    /// <summary>
    /// The progress bar of an import (FileBaseManager.SetProgress): each imported row advances it
    /// one step, each finished level two. The import runs on a worker thread, so the bar is moved
    /// on its own thread.
    /// </summary>
    public class AGProgressBarControl : ProgressBar
    {
        public void SetProgress(int step)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new MethodInvoker(delegate { SetProgress(step); }));
                return;
            }
            Value = System.Math.Min(Maximum, Value + step);
        }
    }
}
