/*
 * Gives gRPC clients a shared base: each derived client passes a factory that builds its generated
 * client over a channel opened for one address, and reads request metadata and the logger from the
 * context. Disposing the base disposes that channel.
 */
using DeepL.Models.RequestHeader;
using DeepL.Utilities.Logging;
using Grpc.Core;
using Grpc.Net.Client;

namespace DeepL.Rpc;

public interface IGrpcClientBaseContext
{
    /// <summary>
    /// Sent with every call.
    /// </summary>
    Metadata Metadata { get; }

    ILogger Logger { get; }
}

/// <summary>
/// The metadata carries the common request headers.
/// </summary>
internal sealed class GrpcClientBaseContext(ICommonRequestHeaderProvider commonRequestHeaderProvider, ILogger logger) : IGrpcClientBaseContext
{
    public Metadata Metadata
    {
        get
        {
            // A new Metadata on every read means headers one caller adds never reach another call,
            // and changes in the header provider take effect on the next read.
            Metadata metadata = new();
            foreach ((string name, string value) in commonRequestHeaderProvider.GetCommonRequestHeaders())
            {
                metadata.Add(name, value);
            }
            return metadata;
        }
    }

    public ILogger Logger => logger;
}

/// <summary>
/// Holds a channel to the address and the client over it.
/// </summary>
public abstract class GrpcClientBase<T> : IDisposable where T : ClientBase<T>
{
    private readonly GrpcChannel channel;

    protected GrpcClientBase(Func<ChannelBase, T> clientFactory, string address, IGrpcClientBaseContext context)
    {
        channel = GrpcChannel.ForAddress(address);
        Client = clientFactory(channel);
        Context = context;
    }

    protected T Client { get; }

    protected IGrpcClientBaseContext Context { get; }

    public void Dispose()
    {
        Dispose(true);
        GC.SuppressFinalize(this);
    }

    /// <summary>
    /// Overrides should call this base method so the channel is still disposed.
    /// </summary>
    protected virtual void Dispose(bool disposing)
    {
        if (disposing)
        {
            channel.Dispose();
        }
    }
}
