// Stand-in for Prism (not served): Prism.Ioc.IContainerRegistry, the container handed to RegisterTypes;
// the code reaches the Unity container behind it with GetContainer() (Prism.Unity, stubs/Prism.Wpf).
namespace Prism.Ioc
{
    public interface IContainerRegistry
    {
    }
}
