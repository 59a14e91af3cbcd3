// Stand-in for Sfs2X.Util.ConfigData: where SmartFox.Connect goes (host, port, zone).
namespace Sfs2X.Util
{
    public class ConfigData
    {
        public ConfigData() { }

        public string Host { get; set; } = "127.0.0.1";
        public int Port { get; set; } = 9933;
        public string Zone { get; set; }
        public bool Debug { get; set; }

        public override string ToString() => "[ConfigData: " + Host + ":" + Port + ", Zone: " + Zone + "]";
    }
}
