/*
 * Implements a Docker container runtime whose contexts pair a Docker client built from default
 * configuration with a newly created volume. The volume call passes on the runtime's cancellation
 * token, and the client is disposed if volume creation fails, before the error is passed on.
 */
using Docker.DotNet;
using Docker.DotNet.Models;
using DamnSmallCI.Application;
using LanguageExt;
using LanguageExt.Effects.Traits;
using static LanguageExt.Prelude;

namespace DamnSmallCI.ContainerRuntime.Docker;

class DockerContainerRuntime<RT> : IContainerRuntime<RT>
    where RT : struct, HasCancel<RT>
{
    public string Name => "docker";

    /// <summary>
    /// The client must exist first because the volume is created through it.
    /// </summary>
    public Aff<RT, IContainerRuntimeContext<RT>> NewContext() =>
        from dockerClient in Eff<RT, DockerClient>(rt => new DockerClientConfiguration().CreateClient())
        from volumeResponse in Aff<RT, VolumeResponse>(rt =>
            dockerClient.Volumes.CreateAsync(new VolumesCreateParameters(), rt.CancellationToken).ToValue())
            .MapFail(e => { dockerClient.Dispose(); return e; })
        select (IContainerRuntimeContext<RT>) new DockerContainerRuntimeContext<RT>(dockerClient, volumeResponse);
}

record DockerContainerRuntimeContext<RT>(DockerClient DockerClient, VolumeResponse VolumeResponse) : IContainerRuntimeContext<RT>;
