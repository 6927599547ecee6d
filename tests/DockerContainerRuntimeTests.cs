/*
 * Tests that the Docker runtime yields a context on a live token and fails on a cancelled one.
 */
#:package xunit.v3@3.2.2
#:project ../src/ContainerRuntime.Docker.csproj
using DamnSmallCI.ContainerRuntime.Docker;
using LanguageExt.Effects.Traits;
using Xunit;

public class NewContextTests
{
    [Fact]
    public async Task GivesContextUnlessCancelled()
    {
        var runtime = new DockerContainerRuntime<Runtime>();
        Assert.True((await runtime.NewContext().Run(new(new()))).IsSucc);
        // new(0) makes a source that cancels after a zero-millisecond delay, so the effect fails.
        Assert.True((await runtime.NewContext().Run(new(new(0)))).IsFail);
    }
}

readonly record struct Runtime(CancellationTokenSource CancellationTokenSource) : HasCancel<Runtime>
{
    public Runtime LocalCancel => new(new());

    public CancellationToken CancellationToken => CancellationTokenSource.Token;
}
