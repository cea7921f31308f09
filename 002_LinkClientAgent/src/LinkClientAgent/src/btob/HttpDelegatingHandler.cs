/*
 * Wraps the default HttpClientHandler so that each request's method and URI, and then the
 * response, are written to the console. A Bearer Authorization header is added when a token was
 * given. When a send fails with HttpRequestException or TaskCanceledException, the messages are
 * logged and the same exception is rethrown, so callers still see the original failure.
 */
using System;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace LinkClientAgent {
    public class HttpDelegatingHandler : DelegatingHandler {
        /// <summary>
        /// Null with the parameterless constructor, in which case SendAsync adds no Authorization
        /// header to the request.
        /// </summary>
        private string access_token;
        /// <summary>
        /// イニシャライザ
        /// </summary>
        public HttpDelegatingHandler()
            : base(new HttpClientHandler()) {
        }

        /// <summary>
        /// イニシャライザ
        /// </summary>
        /// <param name="accesstoken">アクセストークン</param>
        public HttpDelegatingHandler(string accesstoken)
            : base(new HttpClientHandler()) {
            access_token = accesstoken;
        }

        /// <summary>
        /// リクエスト
        /// </summary>
        /// <param name="request">HttpRequestMessage</param>
        /// <param name="cancellationToken">CancellationToken</param>
        /// <returns></returns>
        protected async override Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken) {
            HttpResponseMessage response = null;
            Console.WriteLine("{0} {1}", request.Method, request.RequestUri);
            try {
                if (access_token != null) {
                    request.Headers.Add("Authorization", "Bearer " + access_token);
                }
                response = await base.SendAsync(request, cancellationToken);
                Console.WriteLine(response);
            } catch (HttpRequestException ex) {
                // Walks the InnerException chain so that every nested cause is printed, not only
                // the outer message.
                for (Exception exception = ex; exception != null; exception = exception.InnerException) {
                    Console.WriteLine("例外メッセージ: {0} ", exception.Message);
                }
                // A bare throw rethrows the same exception with its stack intact; a timeout from
                // HttpClient.Timeout arrives instead as TaskCanceledException in the next catch.
                throw;
            } catch (TaskCanceledException ex) {
                Console.WriteLine("例外メッセージ: {0} ", ex.Message);
                throw;
            }
            return response;
        }
    }
}
