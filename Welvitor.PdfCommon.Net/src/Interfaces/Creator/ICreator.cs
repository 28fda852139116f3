/*
 * Disposable creator contract: Create takes a file name or a document object, progress is reported
 * by an event, and the last error text is exposed.
 */
using System;
using Welvitor.PdfCommon.Net.Enums.Creator;

namespace Welvitor.PdfCommon.Net.Interfaces.Creator
{
    public interface ICreator : IDisposable
    {
        event EventHandler<ProgressEventArgs> ProgressChanged;

        string LastErrorDescription { get; }

        CreationResult Create(string fileName);

        CreationResult Create(object document);
    }
}
