/*
 * Declares a repository's connection contract: a settable connected flag, async version and ping,
 * and reinitialization.
 */
using System;
using System.Threading.Tasks;

namespace Torrador.FileTransfer.Service.Client.Interfaces
{
    public interface IBaseRepository
    {
        bool IsConnected { get; set; }

        Task<string> Version();

        Task<bool> Ping();

        void ReInitialize();
    }
}
