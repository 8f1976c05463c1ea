/*
 * Declares COM-visible contracts for a downloadable item: an enum of download states, a control
 * that only reports whether cancellation was requested, and an item interface giving source,
 * destination and callbacks for state, progress and errors. ISimpleDownload adds settable Url and
 * DownloadDirectory. Dual interfaces with fixed GUIDs serve both early-bound and late-bound COM
 * clients.
 */
using System;
using System.Security.Cryptography;

using log4net;

namespace Zenvirel.Components
{
    [System.Runtime.InteropServices.GuidAttribute("1B000E24-038E-4343-9F9D-8AA42030DC7B")]
    [System.Runtime.InteropServices.ComVisibleAttribute(true)]
    public enum DownloadState
    {
        /// <summary>
        /// Implicitly numbered from zero, so Unknown is 0 and Completed is 9; COM clients see these
        /// integers, so reordering changes their meaning.
        /// </summary>
        Unknown,
        Pending,
        Stopped,
        Failed,
        Locating,
        Connecting,
        Transfering,
        Processing,
        Completing,
        Completed,
    }

    [System.Runtime.InteropServices.GuidAttribute("FC47DDF1-49B1-403f-B8C4-6950A1C32465")]
    [System.Runtime.InteropServices.ComVisibleAttribute(true)]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(
      System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
    public interface IDownloadControl
    {
        bool DownloadCancelled { get; }
    }

    [System.Runtime.InteropServices.GuidAttribute("8FA0E525-ED4A-4ee6-A16D-7D8CBCF04F88")]
    [System.Runtime.InteropServices.ComVisibleAttribute(true)]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(
      System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
    public interface IDownloadable
    {
        string GetSource();
        string GetDestination();
        /// <summary>
        /// filePath is passed by ref, so an implementation may hand back a different path; Complete
        /// takes it the same way.
        /// </summary>
        void Process(ref string filePath, IDownloadControl downloadControl);
        void Complete(ref string filePath);
        void OnStateChanged(DownloadState state);
        void OnProgress(uint progress);
        void OnError(Exception error, int hresult);
    }

    [System.Runtime.InteropServices.GuidAttribute("DE1589FC-7F36-46fa-9512-F21726A62CFC")]
    [System.Runtime.InteropServices.ComVisibleAttribute(true)]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(
      System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
    public interface ISimpleDownload : IDownloadable
    {
        string Url { get; set; }
        string DownloadDirectory { get; set; }
    }
}
