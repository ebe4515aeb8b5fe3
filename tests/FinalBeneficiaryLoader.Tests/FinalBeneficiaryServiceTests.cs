/*
 * Tests FinalBeneficiaryService over real HTTP against an in-process listener. The constructor
 * finds a free loopback port, starts the listener on it, points the ApiUrl setting at it and
 * builds the service with the token el-token, while Serve runs on a background task. Each test
 * queues one answer per request it expects the service to send, calls the service, then checks
 * both the returned result and the recorded requests. xUnit builds a new instance for every test,
 * so the queues and the listener are not shared between tests.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using FinalBeneficiaryLoader.Models;
using FinalBeneficiaryLoader.Services;
using Newtonsoft.Json.Linq;
using Xunit;

namespace FinalBeneficiaryLoader.Tests
{
    // The backend API is an HttpListener on 127.0.0.1 that answers each request with the next of
    // the statuses and bodies a test queues, and keeps what it received.
    public class FinalBeneficiaryServiceTests : IDisposable
    {
        private readonly HttpListener listener = new HttpListener();
        /// <summary>
        /// Answers are consumed first in, first out, one per request. A test must queue one for
        /// every request the service will send.
        /// </summary>
        private readonly Queue<(HttpStatusCode Status, string Body)> answers = new Queue<(HttpStatusCode, string)>();
        /// <summary>
        /// Grows with every request across all calls in a test and is never cleared, so the later
        /// rounds of a test also see earlier requests.
        /// </summary>
        private readonly List<(string Path, string Authorization, JObject Body)> received = new List<(string, string, JObject)>();
        private readonly FinalBeneficiaryService service;
        /// <summary>
        /// Both rows name Alfa with company type 1, so they parse to one CarryOutOperationsInPanama
        /// entity with the beneficiaries Ana and then Luis.
        /// </summary>
        private readonly Models.LegalEntities.BaseLegalEntity alfa = new LegalEntityParser(new List<ExcelRow>
        {
            Workbook.Row(Workbook.CompanyTypes[1], "Alfa", "Ana"),
            Workbook.Row(Workbook.CompanyTypes[1], "Alfa", "Luis")
        }).LegalEntities.Single();

        public FinalBeneficiaryServiceTests()
        {
            // Binding to port 0 lets the system choose a free port. The TcpListener is stopped so
            // that the HttpListener can take that port.
            var port = new TcpListener(IPAddress.Loopback, 0);
            port.Start();
            var url = $"http://127.0.0.1:{((IPEndPoint)port.LocalEndpoint).Port}/";
            port.Stop();
            listener.Prefixes.Add(url);
            listener.Start();
            Task.Run(Serve);
            // The paths asserted below are this URL's path, /api/legalEntity, and its
            // final-beneficiary subpath.
            Properties.Settings.Default["ApiUrl"] = url + "api/legalEntity";
            service = new FinalBeneficiaryService("el-token");
        }

        private async Task Serve()
        {
            while (true)
            {
                // Requests are handled one at a time. If no answer is queued, Dequeue throws,
                // which ends Serve and leaves the request unanswered.
                var context = await listener.GetContextAsync();
                using (var reader = new StreamReader(context.Request.InputStream))
                {
                    // The request is recorded before the reply is written, so it is already in
                    // received when the service's call returns.
                    received.Add((context.Request.Url.AbsolutePath, context.Request.Headers["Authorization"], JObject.Parse(reader.ReadToEnd())));
                }
                var (status, body) = answers.Dequeue();
                context.Response.StatusCode = (int)status;
                var bytes = Encoding.UTF8.GetBytes(body);
                context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                context.Response.Close();
            }
        }

        /// <summary>
        /// Closing the listener makes the pending GetContextAsync fail, which ends Serve.
        /// </summary>
        public void Dispose() => listener.Close();

        [Fact]
        public void CreateLegalEntitySendsTheEntityWithItsBeneficiaries()
        {
            answers.Enqueue((HttpStatusCode.OK, "41"));

            var response = service.CreateLegalEntity(alfa);

            Assert.True(response.Success);
            Assert.Equal("41", response.LegalEntityId);
            var (path, authorization, body) = received.Single();
            Assert.Equal("/api/legalEntity", path);
            Assert.Equal("Bearer el-token", authorization);
            Assert.Equal("Alfa", (string)body["legalEntity"]["name"]);
            Assert.Equal("Folio Alfa", (string)body["legalEntity"]["folioNumber"]);
            // Code 1 comes from CompanyTypes[1], which is CarryOutOperationsInPanamaLegalEntity.
            Assert.Equal(1, (int)body["legalEntity"]["legalEntityType"]);
            Assert.Equal(new[] { "Ana", "Luis" }, body["finalBeneficiaries"].Select(fb => (string)fb["name"]));
        }

        [Fact]
        public void CreateLegalEntityTellsAnEntityTheServerHoldsFromAFailure()
        {
            // A 400 whose body is an id means the entity already exists. The service must report
            // failure but still return id 41.
            answers.Enqueue((HttpStatusCode.BadRequest, "41"));
            // A 401 is not treated like the 400: the second call is expected to throw rather than
            // return a failed response.
            answers.Enqueue((HttpStatusCode.Unauthorized, ""));

            var response = service.CreateLegalEntity(alfa);

            Assert.False(response.Success);
            Assert.Equal("41", response.LegalEntityId);
            Assert.ThrowsAny<Exception>(() => service.CreateLegalEntity(alfa));
        }

        [Fact]
        public void AddFinalBeneficiariesPostsEachWithTheEntityIdAndNamesTheAddedOnes()
        {
            // Beneficiaries are posted in order, so Ana gets the 500 and Luis gets the 200.
            answers.Enqueue((HttpStatusCode.InternalServerError, ""));
            answers.Enqueue((HttpStatusCode.OK, ""));

            var response = service.AddFinalBeneficiaries(alfa, "41");

            // Success and Errors count responses. InsertedBeneficiary lists only the beneficiaries
            // answered with 200, each tagged with its entity's name.
            Assert.Equal(1, response.Success);
            Assert.Equal(1, response.Errors);
            Assert.Equal(new[] { "Luis" }, response.InsertedBeneficiary.Select(b => b.Name));
            Assert.Equal("Alfa", response.InsertedBeneficiary.Single().LegalEntityName);
            Assert.All(received, r => Assert.Equal("/api/legalEntity/final-beneficiary", r.Path));
            Assert.All(received, r => Assert.Equal("41", (string)r.Body["legalEntityId"]));
            Assert.Equal(new[] { "Ana", "Luis" }, received.Select(r => (string)r.Body["finalBeneficiary"]["name"]));

            answers.Enqueue((HttpStatusCode.InternalServerError, ""));
            answers.Enqueue((HttpStatusCode.InternalServerError, ""));
            response = service.AddFinalBeneficiaries(alfa, "41");
            Assert.Equal(0, response.Success);
            Assert.Empty(response.InsertedBeneficiary);

            // With a 401 followed by a 400, nothing counts as a success and only one response is
            // counted in Errors.
            answers.Enqueue((HttpStatusCode.Unauthorized, ""));
            answers.Enqueue((HttpStatusCode.BadRequest, ""));
            response = service.AddFinalBeneficiaries(alfa, "41");
            Assert.Equal(0, response.Success);
            Assert.Equal(1, response.Errors);
        }

        [Fact]
        public void TheTableNamesACompleteBeneficiaryByNameAndASimpleOneByEntity()
        {
            // CompanyTypes[2] yields a listed entity, whose beneficiary is a simple one. It is
            // named through its entity complete name, taken from the NameFB column.
            var listed = new LegalEntityParser(new List<ExcelRow> { Workbook.Row(Workbook.CompanyTypes[2], "Beta", "Fondo") }).LegalEntities.Single();

            Assert.Equal(new[] { "Ana", "Luis" }, service.GetFinalBeneficiariesToTable(alfa).Select(b => b.Name));
            var simple = service.GetFinalBeneficiariesToTable(listed).Single();
            Assert.Equal("Fondo", simple.Name);
            Assert.Equal("Beta", simple.LegalEntityName);
        }
    }
}
