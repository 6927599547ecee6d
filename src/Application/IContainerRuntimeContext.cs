/*
 * A runtime context type with no members; implementations define its contents.
 */
namespace DamnSmallCI.Application;

public interface IContainerRuntimeContext<RT>;
