// Namespaces the code only imports; nothing in them is used.
namespace Subsystems.Telemetry {}
namespace Subsystems.UEvents {}
namespace Subsystems.ClientBilling {}
namespace Subsystems.Logger {}
namespace GameSubsystem {}
namespace Core.LocalizationSubsystem {}
