/*
 * Carries one progress report to ProgressChanged handlers. The report values are fixed at
 * construction, and StopProgress is the one field handlers can write. CreatorBase reads it after
 * all handlers have run.
 */
using System;

namespace Welvitor.PdfCommon.Net.Interfaces.Creator
{
    public class ProgressEventArgs : EventArgs
    {
        private readonly int _progress;
        private readonly int _progressMax;
        private readonly int _statusCode;
        private readonly string _statusText;

        public ProgressEventArgs(int progressPercent, int progressMax, int statusCode, string statusText)
        {
            _progress = progressPercent;
            _progressMax = progressMax;
            _statusCode = statusCode;
            _statusText = statusText;
        }

        public int Progress
        {
            get { return _progress; }
        }

        public int ProgressMax
        {
            get { return _progressMax; }
        }

        public int StatusCode
        {
            get { return _statusCode; }
        }

        public string StatusText
        {
            get { return _statusText; }
        }

        public bool StopProgress
        {
            get;
            set;
        }
    }
}
