/*
 * Shared xUnit fixture for the service tests. It starts the Python upstream stub on the
 * SubmitProxy port, waits until that port accepts connections, and then opens the service in the
 * test process through Program.Start. Before a call, tests note RequestCount and LastLogId, and
 * afterwards they read RequestsAfter and LogRowsAfter, so only what that call caused is compared.
 * Post and PostEncrypted talk to the service at BaseAddress. WithStartedProgram swaps the
 * in-process host for the built executable run under mono, then puts the host and the config file
 * back.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.ServiceModel.Web;
using System.Threading;
using MySqlConnector;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Xunit;

namespace MelvoLin.Tests
{
    /// <summary>
    /// Starts the upstream stand-in from stubs/ and the service through Program's own host, at the
    /// addresses in src/App.config, and reads what a call left behind: the stand-in's request log
    /// and the service log in MariaDB.
    /// </summary>
    public class ServiceFixture : IDisposable
    {
        /// <summary>
        /// PayloadKey goes with the ECB calls of encrypt_decrypt and CbcKey with the CBC calls,
        /// here and in the job tests.
        /// </summary>
        public const string PayloadKey = "YOUR_PAYLOAD_KEY";
        public const string CbcKey = "YOUR_CBC_KEY";

        /// <summary>
        /// Kept so that Dispose can kill the stub process.
        /// </summary>
        readonly Process upstream;
        WebServiceHost host;
        /// <summary>
        /// A new GUID in each fixture's file name keeps this run's log apart from others.
        /// RequestsAfter parses every line as one JSON object, so the stub has to write one line
        /// per request.
        /// </summary>
        readonly string requestLog = Path.Combine(Path.GetTempPath(), "melvolin-upstream-" + Guid.NewGuid() + ".log");

        public ServiceFixture()
        {
            string root = AppDomain.CurrentDomain.BaseDirectory;
            // Walks up from the output directory, one parent at a time, until a directory holding
            // stubs/upstream.py is found.
            while (!System.IO.File.Exists(Path.Combine(root, "stubs", "upstream.py")))
            {
                root = Path.GetDirectoryName(root.TrimEnd(Path.DirectorySeparatorChar));
            }
            int port = new Uri(ConfigurationManager.AppSettings["SubmitProxy"]).Port;
            // The stub gets two arguments, the port and the log path, each path quoted so spaces
            // survive.
            upstream = Process.Start(new ProcessStartInfo("python3", "\"" + Path.Combine(root, "stubs", "upstream.py") + "\" " + port + " \"" + requestLog + "\"") { UseShellExecute = false });
            // Polls every 100 ms. The filter lets the SocketException through once tries reaches
            // 100, so the constructor fails after about 100 × 100 ms = 10 s instead of waiting
            // forever.
            for (int tries = 0; ; tries++)
            {
                try
                {
                    // A connection that opens shows the stub is listening; it is closed at once.
                    new TcpClient("127.0.0.1", port).Close();
                    break;
                }
                catch (SocketException) when (tries < 100)
                {
                    Thread.Sleep(100);
                }
            }
            // The service is opened only after the stub answers, so the first test's upstream
            // calls find it running.
            host = Program.Start();
        }

        public void Dispose()
        {
            // The host is closed before the stub is killed, and the log is deleted last, after
            // nothing can write to it.
            host.Close();
            upstream.Kill();
            System.IO.File.Delete(requestLog);
        }

        /// <summary>
        /// Runs the action against the service started as its own process, as the README starts it,
        /// in place of the in-process host, with its config changed by changeConfig for the run.
        /// </summary>
        public void WithStartedProgram(Action action, Func<string, string> changeConfig = null)
        {
            // The original text is read before the file is overwritten, so the finally block can
            // write back exactly that text.
            string configPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "MelvoLin.exe.config"), config = System.IO.File.ReadAllText(configPath);
            // The child process reads MelvoLin.exe.config beside the executable when it starts, so
            // changed settings have to be in the file before it runs.
            System.IO.File.WriteAllText(configPath, changeConfig == null ? config : changeConfig(config));
            // The in-process host is closed first so the child can take the same base address.
            host.Close();
            Process program = Process.Start(new ProcessStartInfo("mono", "\"" + Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "MelvoLin.exe") + "\"") { UseShellExecute = false, RedirectStandardOutput = true });
            try
            {
                // Main prints its first line only after host.Open, so waiting for that line makes
                // action run against a listening service.
                program.StandardOutput.ReadLine();
                action();
            }
            finally
            {
                // Main sleeps forever, so the child has to be killed. HasExited covers a child
                // that has already stopped, for example one that failed to start.
                if (!program.HasExited)
                {
                    program.Kill();
                }
                program.WaitForExit();
                // The config is restored and the in-process host reopened even when action throws,
                // so later tests see the usual settings.
                System.IO.File.WriteAllText(configPath, config);
                host = Program.Start();
            }
        }

        /// <summary>
        /// Posts a JSON body to a route of the service and returns the raw reply.
        /// </summary>
        public string Post(string route, string body, bool direct = false, string contentType = "application/json")
        {
            using (WebClient web = new WebClient())
            {
                web.Headers[HttpRequestHeader.ContentType] = contentType;
                // The Direct header is sent only on request; the ClaimSubmit test that expects a
                // full submit sets it.
                if (direct)
                {
                    web.Headers["Direct"] = "Y";
                }
                return web.UploadString(ConfigurationManager.AppSettings["BaseAddress"] + "/" + route, body);
            }
        }

        /// <summary>
        /// Posts an encrypted payload the way a partner does and returns the decrypted reply.
        /// </summary>
        public string PostEncrypted(string route, string plainBody, bool cbc = false)
        {
            // cbc chooses both the mode and the key, and the reply is decrypted the same way.
            string payload = cbc ? encrypt_decrypt.EncryptCBC(plainBody, CbcKey) : encrypt_decrypt.Encrypt(plainBody, PayloadKey);
            // The reply is a CommnRes body, and only its EncryptedResponsePayload is taken.
            string reply = (string)JObject.Parse(Post(route, JsonConvert.SerializeObject(new Commnreq { EncryptedPayload = payload })))["EncryptedResponsePayload"];
            return cbc ? encrypt_decrypt.DecryptCBC(reply, CbcKey) : encrypt_decrypt.Decrypt(reply, PayloadKey);
        }

        public int RequestCount()
        {
            // Until the stub logs its first request the file may not exist, and that counts as
            // zero requests.
            return System.IO.File.Exists(requestLog) ? System.IO.File.ReadAllLines(requestLog).Length : 0;
        }

        /// <summary>
        /// The requests the stand-in received after the first <paramref name="skip"/>.
        /// </summary>
        public List<JObject> RequestsAfter(int skip)
        {
            return System.IO.File.ReadAllLines(requestLog).Skip(skip).Select(JObject.Parse).ToList();
        }

        public int LastLogId()
        {
            // COALESCE turns an empty table into 0, so LogRowsAfter(0) then returns every row. The
            // id argument is bound but this text does not use it.
            return Convert.ToInt32(Query("SELECT COALESCE(MAX(Id), 0) FROM ServiceLog", 0).Single()[0]);
        }

        /// <summary>
        /// The service log rows after the given Id: RequestUri, RequestMessage, ResMessage.
        /// </summary>
        public List<string[]> LogRowsAfter(int id)
        {
            // Ordered by Id, so element 0 is the first row written after the mark.
            return Query("SELECT RequestUri, RequestMessage, ResMessage FROM ServiceLog WHERE Id > @Id ORDER BY Id", id);
        }

        public List<string[]> Query(string sql, int id)
        {
            List<string[]> rows = new List<string[]>();
            using (MySqlConnection connection = new MySqlConnection(ConfigurationManager.ConnectionStrings["ServiceLog"].ConnectionString))
            {
                connection.Open();
                MySqlCommand command = new MySqlCommand(sql, connection);
                command.Parameters.AddWithValue("@Id", id);
                using (MySqlDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        // A NULL column comes back as null and any other value as its string form,
                        // so a row never updated shows a null ResMessage.
                        rows.Add(Enumerable.Range(0, reader.FieldCount).Select(i => reader.IsDBNull(i) ? null : Convert.ToString(reader.GetValue(i))).ToArray());
                    }
                }
            }
            return rows;
        }

        /// <summary>
        /// A claim event with one claim detail; properties are given as "name=value".
        /// </summary>
        public static EventTrigger_Claim NewClaim(string applicationNumber, string eventType, params string[] properties)
        {
            // Each property splits on '=' and keeps the parts before and after it, so "Claim
            // Mode=" gives the name "Claim Mode" with an empty value. The fixed values the asserts
            // rely on are policy POL1, product 7100, plan_name Gold, reference MB9, and one detail
            // CL1 with status IA, cover C1, 1200 claimed and 900 approved.
            return new EventTrigger_Claim
            {
                application_number = applicationNumber,
                event_type = eventType,
                claims = new Claims
                {
                    policy_no = "POL1",
                    product_code = "7100",
                    plan_name = "Gold",
                    medibuddy_reference_no = "MB9",
                    claimProperties = properties.Select(p => p.Split('=')).Select(p => new ClaimProperty { name = p[0], value = p[1] }).ToList(),
                    claimFollowUp = new List<ClaimFollowUp>(),
                    claimQueryDocuments = new List<ClaimQueryDocument>(),
                    claimsDetails = new List<ClaimsDetail>
                    {
                        new ClaimsDetail { claim_number = "CL1", claim_Status = "IA", amount_claimed = "1200", cover_Code = "C1", date_of_admission = "2024-05-01", date_of_discharge = "2024-05-05", claim_amount_approved = "900" }
                    }
                }
            };
        }

        public static string ToJson(object value)
        {
            // Null members are left out of the JSON, so unset claim fields are absent from the
            // posted body rather than sent as null.
            return JsonConvert.SerializeObject(value, new JsonSerializerSettings { NullValueHandling = NullValueHandling.Ignore });
        }
    }

    /// <summary>
    /// Every test class marked Collection("service") shares one ServiceFixture, and those classes
    /// run one after another rather than in parallel.
    /// </summary>
    [CollectionDefinition("service")]
    public class ServiceCollection : ICollectionFixture<ServiceFixture>
    {
    }
}
