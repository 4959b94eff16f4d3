/*
 * Declares FtsSeriLog, a public class with no members.
 */
using Serilog.Events;
using Serilog.Formatting.Display;
using System.Collections.Concurrent;

namespace Torrador.FileTransfer.Service.Worker;

    public class FtsSeriLog
    {
    }
