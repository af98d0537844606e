// Stands in for the plug-in and package namespaces that the scripts name only in `using` lines and use nothing
// from (none of these packages is in the tree). A namespace in another assembly is only visible when it holds a
// type, so each holds one internal type.
namespace Spine.Unity { internal static class NamespacePlaceholder { } }
namespace Boomlagoon.JSON { internal static class NamespacePlaceholder { } }
namespace P31RestKit { internal static class NamespacePlaceholder { } }
namespace P31 { internal static class NamespacePlaceholder { } }
namespace Vectrosity { internal static class NamespacePlaceholder { } }
namespace PathologicalGames { internal static class NamespacePlaceholder { } }
namespace DigitalOpus.MB.Core { internal static class NamespacePlaceholder { } }
namespace MissionSession { internal static class NamespacePlaceholder { } }
namespace UI { internal static class NamespacePlaceholder { } }
namespace UI.Windows { internal static class NamespacePlaceholder { } }
namespace TorlalixSDKEx.TorlalixMsg { internal static class NamespacePlaceholder { } }
namespace TorlalixSDKEx.TorlalixUtil { internal static class NamespacePlaceholder { } }
namespace TorlalixSDKEx.Ngui { internal static class NamespacePlaceholder { } }
