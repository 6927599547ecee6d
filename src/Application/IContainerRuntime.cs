/*
 * Defines a named container runtime that creates a new context as a cancellable effect.
 */
using LanguageExt;
using LanguageExt.Effects.Traits;

namespace DamnSmallCI.Application;

public interface IContainerRuntime<RT>
    where RT : struct, HasCancel<RT>
{
    string Name { get; }

    Aff<RT, IContainerRuntimeContext<RT>> NewContext();
}
