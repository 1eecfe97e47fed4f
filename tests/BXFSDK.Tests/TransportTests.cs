/*
 * Runs one HTTP post adapter end to end against itself and a second adapter. The test checks that
 * incoming POST bodies reach OnMessageReceived and that the handler's return value becomes the
 * reply. It also covers the rejection of GET requests, how a multipart body is unwrapped, how a
 * failed outgoing post is reported through OnResponse, and that concurrent posts each arrive
 * intact.
 */
using System;
using System.Net;
using System.Linq;
using System.Net.Http;
using Xunit;

namespace BXFSDK.Tests
{
    public class TransportTests
    {
        [Fact]
        public void HttpPostAdapterAnswersPostsRejectsOtherMethodsUnwrapsMultipartAndReportsFailedPosts()
        {
            string listen = Boxes.Url("in");
            // Nothing listens on the send address.
            string send = Boxes.Url("nobody");
            SDKBox box = new SDKBox($"<Cubes><HttpPostAdapter send='{send}' listen='{listen}' /></Cubes>");
            TransportAdapter_HttpPost adapter = new TransportAdapter_HttpPost();
            box.AddCube(adapter, "HttpPostAdapter");
            var bodies = new System.Collections.Concurrent.BlockingCollection<string>();
            // Every received body is queued so the concurrency check below can read them back, and
            // the returned string is what the caller sees as the reply body.
            adapter.OnMessageReceived = body => { bodies.Add(body); return "got:" + body; };
            var response = Boxes.Expect<SDKResponse>();
            // TrySetResult keeps only the first response, which is the one from the failed post
            // below.
            adapter.OnResponse = r => response.TrySetResult(r);
            box.Activate();
            try
            {
                HttpResponseMessage posted = Boxes.Post(listen, "<hello/>");
                Assert.Equal(HttpStatusCode.OK, posted.StatusCode);
                Assert.Equal("got:<hello/>", posted.Content.ReadAsStringAsync().Result);

                using (HttpClient client = new HttpClient())
                {
                    HttpResponseMessage get = client.GetAsync(listen).Result;
                    Assert.Equal(HttpStatusCode.BadRequest, get.StatusCode);
                    Assert.Equal("wrong request", get.Content.ReadAsStringAsync().Result);
                }

                string multipart = "--b1\r\nContent-Disposition: form-data; name=\"file\"\r\n\r\n<a>x&y</a>\r\n<b/>\r\n--b1--\r\n";
                // Only the form part's content is passed on: the trailing CRLF before the closing
                // boundary is dropped, and the bare ampersand arrives escaped as &amp;.
                Assert.Equal("got:<a>x&amp;y</a>\r\n<b/>", Boxes.Post(listen, multipart).Content.ReadAsStringAsync().Result);

                adapter.Post("<lost/>");
                SDKResponse failed = Boxes.Wait(response);
                Assert.False(failed.Success);
                Assert.Equal("WOT HTTP", failed.Description);
                Assert.NotEmpty(failed.ErrorMessage);

                // Posts made at the same time each send their own message.
                SDKBox senderBox = new SDKBox($"<Cubes><HttpPostAdapter send='{listen}' listen='{Boxes.Url("out")}' /></Cubes>");
                TransportAdapter_HttpPost sender = new TransportAdapter_HttpPost();
                senderBox.AddCube(sender, "HttpPostAdapter");
                senderBox.Activate();
                // Clears the bodies queued by the earlier posts so only the concurrent messages
                // are counted.
                while (bodies.TryTake(out _)) { }
                // Range(10, 50) yields 10 to 59, all two digits, so sorting the received strings
                // puts them back in sending order.
                string[] sent = Enumerable.Range(10, 50).Select(i => $"<m{i}/>").ToArray();
                System.Threading.Tasks.Parallel.ForEach(sent, sender.Post);
                string[] got = new string[sent.Length];
                // Each take waits at most 10000 ms.
                for (int i = 0; i < got.Length; i++) Assert.True(bodies.TryTake(out got[i], 10000));
                Assert.Equal(sent, got.OrderBy(b => b));
                senderBox.Terminate();
            }
            finally
            {
                // Terminating the box even after a failed assertion stops the adapter before other
                // tests run.
                box.Terminate();
            }
        }
    }
}
