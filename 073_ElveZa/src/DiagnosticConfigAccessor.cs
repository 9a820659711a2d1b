/*
 * Hands out one DiagnosticsConfig, created on the first Instance call and returned unchanged
 * afterwards.
 */
namespace ElveZa
{
    public static class DiagnosticConfigAccessor
    {
        static DiagnosticsConfig diagnosticsConfig;

        public static DiagnosticsConfig Instance()
        {
            if (diagnosticsConfig == null)
            {
                diagnosticsConfig = new DiagnosticsConfig();
            }
            return diagnosticsConfig;
        }
    }
}
