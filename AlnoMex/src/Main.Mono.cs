using System;

namespace AlnoMex
{
    partial class Main
    {
        /// <summary>
        /// Under Mono a control's window belongs to the thread that creates it, and one created
        /// before its parent's stays unseen. [点击更新] is first shown by the version-check thread
        /// that Main_Load starts, so its window is made here first, on the UI thread, once its
        /// panel has one.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            IntPtr download = btnDownload.Handle;
            base.OnLoad(e);
        }
    }
}
