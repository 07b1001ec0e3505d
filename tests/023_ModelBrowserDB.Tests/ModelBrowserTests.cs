/*
 * Tests the model browser's versioning and management clients against CloudServices. Each test
 * sets answers for paths under a fixed project and model, awaits a client call, then checks the
 * returned JSON or status, the recorded requests and the session journal. The constructor points
 * COLLABORATION_CLOUD_URL at the local services before starting the session and silences the
 * console. Dispose shuts down the session before stopping the services.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Autodesk.Http.Fluent.Implementation;
using ModelBrowserDB.C4R;
using Xunit;

/// <summary>
/// The model browser's cloud calls made inside a host session (their failures go to the host's journal),
/// against the model and versioning services on 127.0.0.1 (setting COLLABORATION_CLOUD_URL).
/// </summary>
public class ModelBrowserTests : IDisposable
{
    private static readonly Guid Project = new Guid("11111111-2222-3333-4444-555555555555");
    private static readonly Guid ModelId = new Guid("66666666-7777-8888-9999-000000000000");
    private readonly string m_dir = Path.Combine(Path.GetTempPath(), "mb-" + Guid.NewGuid().ToString("N"));
    private readonly string m_region = "R" + Guid.NewGuid().ToString("N"); // a client per test: made with this test's address
    private readonly TextWriter m_out = Console.Out;
    private readonly CloudServices m_cloud = new CloudServices();
    private readonly Host.Session m_session;

    public ModelBrowserTests()
    {
        Directory.CreateDirectory(m_dir);
        Console.SetOut(new StringWriter());
        Environment.SetEnvironmentVariable("COLLABORATION_CLOUD_URL", m_cloud.BaseUrl);
        m_session = new Host.Session(Host.Options.Parse(new[] { "--addins", Path.Combine(m_dir, "addins"), "--user-addins", Path.Combine(m_dir, "user"),
            "--journal", Path.Combine(m_dir, "journal.txt") }));
        m_session.Start();
    }

    public void Dispose()
    {
        m_session.Shutdown();
        m_cloud.Dispose();
        Console.SetOut(m_out);
        Directory.Delete(m_dir, true);
    }

    /// <summary>
    /// This matches the key CloudServices builds: no leading slash, and Guids written with hyphens.
    /// </summary>
    private string ModelPath => $"projects/{Project}/models/{ModelId}";
    /// <summary>
    /// The journal is read only if the session wrote one, so an empty string means nothing was
    /// journaled.
    /// </summary>
    private string Journal => File.Exists(Path.Combine(m_dir, "journal.txt")) ? File.ReadAllText(Path.Combine(m_dir, "journal.txt")) : "";

    [Fact]
    public async Task PublishFinishedAtOnce_ResultAsJson()
    {
        // The service sends Status as a word; the client's JSON gives it as the number 3, as the
        // check below shows.
        m_cloud.Set("PUT " + ModelPath + "/versions/latest/public",
            new CloudServices.Answer { Body = "{\"Status\":\"Success\",\"Version\":7,\"Author\":\"ann\"}" });

        string json = await new VersioningServiceClient().publishModelLatestVersionWithLinks(m_region, Project, ModelId);

        Assert.Contains("\"Status\":3", json);     // Success
        Assert.Contains("\"Version\":7", json);
        Assert.DoesNotContain("Date(", json);      // the date wrapper is taken off
        // Single shows the publish made exactly one request and did no polling, because the first
        // answer was already a success.
        var request = m_cloud.Requests.Single();
        Assert.Equal("Autodesk.C4R.Versioning.Client2", request.Value["User-Agent"]);
        // Both ids carry the same value on the request.
        Assert.Equal(request.Value["x-request-id"], request.Value["x-ads-correlation-id"]);
    }

    [Fact]
    public async Task PublishWithoutLinks_PendingJob_PolledUntilSuccess()
    {
        string job = Guid.NewGuid().ToString();
        var pending = new CloudServices.Answer { Body = "{\"Status\":\"Pending\",\"JobId\":\"" + job + "\",\"Version\":8}" };
        // A poll frequency of 0 lets the polls run without waiting, and a maximum of 5 leaves room
        // for both job answers.
        pending.Headers["x-ads-publishing-poll-frequency"] = "0";
        pending.Headers["x-ads-publishing-max-poll-count"] = "5";
        m_cloud.Set("PUT " + ModelPath + "/versions/latest/WithoutLinks/public", pending);
        // The job answers InProgress once and then Success for every later poll, so exactly two
        // polls happen before the client returns.
        m_cloud.Set("GET " + ModelPath + "/publish/jobs/" + job,
            new CloudServices.Answer { Body = "{\"Status\":\"InProgress\"}" }, new CloudServices.Answer { Body = "{\"Status\":\"Success\"}" });

        string json = await new VersioningServiceClient().publishModelLatestVersionWithoutLinks(m_region, Project, ModelId);

        Assert.Contains("\"Status\":3", json);
        Assert.Contains(job, json);
        Assert.Equal(2, m_cloud.Requests.Count(r => r.Key.Contains("/publish/jobs/")));
    }

    [Fact]
    public async Task PendingJob_StillRunningWhenThePollsRunOut_Throws()
    {
        string job = Guid.NewGuid().ToString();
        var pending = new CloudServices.Answer { Body = "{\"Status\":\"Pending\",\"JobId\":\"" + job + "\"}" };
        pending.Headers["x-ads-publishing-poll-frequency"] = "0";
        // With at most 2 polls and both answers InProgress, the client stops after two polls and
        // throws.
        pending.Headers["x-ads-publishing-max-poll-count"] = "2";
        m_cloud.Set("PUT " + ModelPath + "/versions/latest/public", pending);
        m_cloud.Set("GET " + ModelPath + "/publish/jobs/" + job,
            new CloudServices.Answer { Body = "{\"Status\":\"InProgress\"}" }, new CloudServices.Answer { Body = "{\"Status\":\"InProgress\"}" });

        await Assert.ThrowsAsync<Exception>(() => new VersioningServiceClient().publishModelLatestVersionWithLinks(m_region, Project, ModelId));
        Assert.Equal(2, m_cloud.Requests.Count(r => r.Key.Contains("/publish/jobs/")));
    }

    [Fact]
    public async Task PendingJobWithoutGuid_GivesNull_AndRefusedPublishThrows()
    {
        // A JobId that is not a Guid makes the call return null instead of polling.
        m_cloud.Set("PUT " + ModelPath + "/versions/latest/public", new CloudServices.Answer { Body = "{\"Status\":\"Pending\",\"JobId\":\"job-1\"}" });
        Assert.Null(await new VersioningServiceClient().publishModelLatestVersionWithLinks(m_region, Project, ModelId));

        // A 500 answer to the publish throws FluentRestException.
        m_cloud.Set("PUT " + ModelPath + "/versions/latest/public", new CloudServices.Answer { Status = 500 });
        await Assert.ThrowsAsync<FluentRestException>(() => new VersioningServiceClient().publishModelLatestVersionWithLinks(m_region, Project, ModelId));
    }

    [Fact]
    public async Task ModelStatus_UnzonedTimeIsUtc_MissingModelJournaledWithCorrelationId()
    {
        // The timestamp has no zone; the client marks it as DateTimeKind.Utc and keeps the same
        // clock value.
        m_cloud.Set("GET " + ModelPath, new CloudServices.Answer { Body = "{\"lastTimeModified\":\"2024-05-01T10:30:00\",\"lastUserEdited\":\"ann\"}" });
        SWCStatus status = await new ManagementServiceClient().getModelSWCStatusAsync(m_region, Project, ModelId);
        Assert.Equal(DateTimeKind.Utc, status.ModifiedDate.Kind);
        Assert.Equal(new DateTime(2024, 5, 1, 10, 30, 0), status.ModifiedDate);
        Assert.Equal("ann", status.ModifiedBy);

        m_cloud.Set("GET " + ModelPath, new CloudServices.Answer { Status = 404 });
        // A 404 gives null instead of throwing. The failure is journaled with the correlation id
        // the client sent, which is read back from the last recorded request.
        Assert.Null(await new ManagementServiceClient().getModelSWCStatusAsync(m_region, Project, ModelId));
        string correlation = m_cloud.Requests.Last().Value["x-ads-correlation-id"];
        Assert.Contains($"Collaborate: ModelBrowserDB.C4R.ManagementServiceClient.getModelAsync: CorrelationId: {correlation} - Unable to get model '{ModelId}' in project '{Project}', status is NotFound.", Journal);
    }
}
