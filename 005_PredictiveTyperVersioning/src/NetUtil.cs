using System;
using System.Net;
using System.ComponentModel;
using System.IO;

namespace PredictiveTyper.Versioning {
    public static class NetUtil {
        public static void GetUrlContent(string url, AsyncCallback callback) {
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
            request.Timeout = 5000;
            request.Method = "GET";
            request.BeginGetResponse(callback, request);
        }

        public static void downloadFile(string url, string localPath, AsyncCompletedEventHandler completedHandler, DownloadProgressChangedEventHandler progressHandler) {
            WebClient wc = new WebClient();
            wc.DownloadFileCompleted += new AsyncCompletedEventHandler(completedHandler);
            wc.DownloadProgressChanged += new DownloadProgressChangedEventHandler(progressHandler);
            wc.DownloadFileAsync(new Uri(url), localPath);
        }

    }
}
