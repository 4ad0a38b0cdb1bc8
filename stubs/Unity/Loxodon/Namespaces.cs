// Stand-in for the Loxodon Framework namespaces that the game names only in `using` directives (the binding builder is in BindingSet.cs).
namespace Loxodon.Log { internal static class NamespaceStandIn { } }
// Target of the game's `using Logger = Loxodon.Log.Logger;` alias (unused).
namespace Loxodon.Log.Logger { internal static class NamespaceStandIn { } }
namespace Loxodon.Framework.Contexts { internal static class NamespaceStandIn { } }
namespace Loxodon.Framework.Commands { internal static class NamespaceStandIn { } }
namespace Loxodon.Framework.ViewModels { internal static class NamespaceStandIn { } }
namespace Loxodon.Framework.Views { internal static class NamespaceStandIn { } }
namespace Loxodon.Framework.Views.InputBindings { internal static class NamespaceStandIn { } }
namespace Loxodon.Framework.Controllers { internal static class NamespaceStandIn { } }
namespace Loxodon.Framework.Localizations { internal static class NamespaceStandIn { } }
namespace Loxodon.Framework.Localizations.Enums { internal static class NamespaceStandIn { } }
namespace Loxodon.Framework.Localizations.Tables.Sources { internal static class NamespaceStandIn { } }
namespace Loxodon.Framework.Observables { internal static class NamespaceStandIn { } }
namespace Loxodon.Framework.Services { internal static class NamespaceStandIn { } }
namespace Loxodon.Framework.Binding { internal static class NamespaceStandIn { } }
namespace Loxodon.Framework.Binding.Contexts { internal static class NamespaceStandIn { } }
namespace Loxodon.Framework.Binding.Proxy { internal static class NamespaceStandIn { } }
namespace Loxodon.Framework.Binding.Proxy.Targets { internal static class NamespaceStandIn { } }
// Target of the game's `using CustomBindingExpression = ...EmitBindingExpression;` alias (unused).
namespace Loxodon.Framework.Binding.Proxy.Sources.EmitBindingExpression { internal static class NamespaceStandIn { } }
namespace Loxodon.Framework.Binding.Enums { internal static class NamespaceStandIn { } }
namespace Loxodon.Framework.Binding.ViewModels { internal static class NamespaceStandIn { } }
namespace Loxodon.Framework.Binding.Collections { internal static class NamespaceStandIn { } }
namespace Loxodon.Framework.Binding.Attributes { internal static class NamespaceStandIn { } }
namespace Loxodon.Framework.Binding.Converters { internal static class NamespaceStandIn { } }
