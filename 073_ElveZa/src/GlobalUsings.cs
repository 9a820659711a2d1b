global using SystemTypes = ElveZa.AcquitySettings.SystemTypes;
