// Stand-in for Sfs2X.Logging: src/ only names the namespace (ReconnectHandler.cs's using); this one
// type of the real namespace makes it exist for callers of the compiled library.
namespace Sfs2X.Logging
{
    public enum LogLevel
    {
        DEBUG = 100,
        INFO = 200,
        WARN = 300,
        ERROR = 400
    }
}
