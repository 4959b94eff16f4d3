/*
 * Declares a contract for supplying an AutoMapper Profile.
 */
using AutoMapper;

namespace Torrador.FileTransfer.Service.EdiFact.Interfaces;

public interface IMappable
{
    Profile GetMapperProfile();
}
