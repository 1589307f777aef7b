using System;
using System.Net;
using System.Threading.Tasks;

namespace BelraFen
{
    /// <summary>
    /// A WebClient whose requests and task wrappers both stop after Timeout milliseconds (10000 by
    /// default).
    /// </summary>
    public class WebClientWithTimeout : WebClient
    {
        public int Timeout { get; set; } = 10000;

        protected override WebRequest GetWebRequest(Uri uri)
        {
            WebRequest request = base.GetWebRequest(uri);
            // Applies only to synchronous requests. Async calls rely on RunWithTimeout.
            request.Timeout = Timeout;
            return request;
        }

        #region TAP callers

        public async Task<string> DownloadStringTaskAsync(Uri address)
        {
            return await RunWithTimeout(base.DownloadStringTaskAsync(address));
        }

        public async Task<string> UploadStringTaskAsync(string address, string data)
        {
            return await RunWithTimeout(base.UploadStringTaskAsync(address, data));
        }
        #endregion TAP callers

        #region timeout helper

        /// <summary>
        /// Races the task against a delay. If the delay finishes first, the request is cancelled
        /// and a TimeoutException is thrown, while any exception from the task itself is rethrown
        /// by the final await.
        /// </summary>
        private async Task<T> RunWithTimeout<T>(Task<T> task)
        {
            var finished = await Task.WhenAny(task, Task.Delay(Timeout));
            if (task != finished)
            {
                //operation did not finish in the specified Timeout; user code can now handle that
                //appropriately (for example show an error msg to the user).
                //we should notify the underlying WebClient to cancel the request/free its resources.
                //we have lost this request anyways
                CancelAsync();
                throw new TimeoutException();
            }
            //task had a result and we return that result to our caller
            return await task;
        }
        #endregion timeout helper

    }
}
