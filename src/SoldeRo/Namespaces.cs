// Namespaces that the usings name and that hold no type of their own.
namespace Launcher.States { }
namespace Launcher.WindowTools { }
namespace SoldeRo.Algorithms { }
