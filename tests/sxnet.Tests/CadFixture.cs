using System;
using System.Linq;
using System.Reflection;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace sxnet.Tests
{
    /// <summary>
    /// One in-process CAD stand-in for the whole run; each test starts with no requests and the
    /// reply files, and connects the library to it as a user's program does.
    /// </summary>
    public sealed class CadFixture : IDisposable
    {
        public readonly CadHost.CadHost Host = new CadHost.CadHost();

        public CadFixture() { Host.Start(); }

        public void Dispose() { Host.Stop(); }
    }

    [CollectionDefinition("cad")]
    public class CadCollection : ICollectionFixture<CadFixture> { }

    [Collection("cad")]
    public abstract class CadTest
    {
        protected readonly CadHost.CadHost Host;

        protected CadTest(CadFixture fixture)
        {
            Host = fixture.Host;
            Host.ClearReplies();
            SxSys.init(Host.Port, false);
            Host.ClearRequests();
        }

        /// <summary>Runs the body with the CAD answering that it is a viewer (SxSys caches that answer).</summary>
        protected void InViewer(Action body)
        {
            FieldInfo cached = typeof(SxSys).GetField("is_viewer", BindingFlags.NonPublic | BindingFlags.Static);
            Host.SetReply("JVISV", "<sx_int>1</sx_int>");
            cached.SetValue(null, -1);
            try {
                body();
            } finally {
                Host.SetReply("JVISV", "<sx_int>0</sx_int>");
                cached.SetValue(null, -1);
            }
        }

        /// <summary>Sets the stand-in's geometry reply to the draft geometry kept in data/NAME.xml.</summary>
        protected void DraftGeom(string name)
        {
            Host.SetReply("JVGEOM", System.IO.File.ReadAllText(System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data", name + ".xml")));
        }

        /// <summary>Makes the stand-in report every entity as a 2D line.</summary>
        protected void EntitiesAre2DLines()
        {
            Host.SetReply("JVEINF", System.IO.File.ReadAllText(System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "replies", "JVEINF.xml"))
                .Replace("type=\"75\"", "type=\"2\"").Replace("dim=\"3\"", "dim=\"2\""));
        }

        /// <summary>The last request whose command code is the given one.</summary>
        protected string Sent(string code)
        {
            return Host.Requests.Last(r => CadHost.CadHost.CommandCode(r) == code);
        }
    }
}
