/*
 * Starts HTTP work without blocking the caller: a GET whose response goes to the caller's
 * callback, and a file download that reports progress and completion through the caller's
 * handlers.
 */
using System;
using System.Net;
using System.ComponentModel;
using System.IO;
using System.Threading;

namespace PredictiveTyper.Versioning {
    public static class NetUtil {
        public static void GetUrlContent(string url, AsyncCallback callback) {
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
            request.Timeout = 5000;
            request.Method = "GET";
            // The timeout holds for synchronous calls only: an asynchronous request past it is
            // aborted, and the callback's EndGetResponse then throws.
            IAsyncResult result = request.BeginGetResponse(callback, request);
            // The handle is signaled once the response arrives; if 5000 ms pass first, a pool
            // thread aborts the request, and the last argument (true) makes this a one-shot wait.
            ThreadPool.RegisterWaitForSingleObject(result.AsyncWaitHandle, delegate (object state, bool timedOut) { if (timedOut) request.Abort(); }, null, request.Timeout, true);
        }

        public static void downloadFile(string url, string localPath, AsyncCompletedEventHandler completedHandler, DownloadProgressChangedEventHandler progressHandler) {
            WebClient wc = new WebClient();
            wc.DownloadFileCompleted += new AsyncCompletedEventHandler(completedHandler);
            wc.DownloadProgressChanged += new DownloadProgressChangedEventHandler(progressHandler);
            // Returns at once; both handlers run later, raised by this WebClient.
            wc.DownloadFileAsync(new Uri(url), localPath);
        }

    }
}
