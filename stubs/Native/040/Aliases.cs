// The weak links of part 040 name their native link types (NativeProxyLink, ...) where Module1's
// link helpers name the same native types by their short names (zn, ...): one native type each.
global using NativeProxyLink = zn;
global using NativeProjectParameterLink = aan;
global using NativeMeshGeometryLink = zo;
global using NativeWeakTarget = zm;
