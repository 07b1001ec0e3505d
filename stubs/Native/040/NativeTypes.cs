// Stands in for the native (C++) types that part 040 uses only through pointers: empty structs,
// named as the decompiled code names them. Nothing reads their fields on the managed side.

internal struct ADocument
{
}

internal struct AString
{
}

internal struct CloudHub
{
}

internal struct CloudProject
{
}

internal struct CloudProjectInfo
{
}

internal struct DiscardedObjectsHospice
{
}

internal struct ElementFilter
{
}

internal struct ElementId
{
}

internal struct EntitlementExternalServiceUtils
{
}

internal struct FilteredWorksetCollector
{
}

internal struct FilteredWorksetIdIterator
{
}

internal struct FilteredWorksetIterator
{
}

internal struct ForgeDataConnection
{
}

internal struct ForgeSchemaClosure
{
}

internal struct GUIDvalue
{
}

internal struct ICloudModelUIServer
{
}

internal struct IEntitlementExternalServer
{
}

internal struct IExternalParameterServerBridgeCreatorConstructor
{
}

internal struct IModelAccessValidationServerBridgeCreatorConstructor
{
}

internal struct ParamDef
{
}

internal struct ParameterSelectionResult
{
}

internal struct PartitionId
{
}

internal struct PartitionInterface
{
}

internal struct ProjectParameterAccess
{
}

internal struct ProxyLink
{
}

internal struct ReferenceableClass
{
}

internal struct TranslationUtility
{
}

internal struct TritonMeshGeometry
{
}

internal struct WorksetFilter
{
}

internal struct WorksetKindFilter
{
}

internal struct aan
{
}

internal struct abi
{
}

internal struct abj
{
}

internal struct abk
{
}

internal struct abn
{
}

internal struct abp
{
}

internal struct abq
{
}

internal struct abr
{
}

internal struct abs
{
}

internal struct abu
{
}

internal struct abv
{
}

internal struct abw
{
}

internal struct abz
{
}

internal struct aca
{
}

internal struct acc
{
}

internal struct acd
{
}

internal struct ace
{
}

internal struct acf
{
}

internal struct acg
{
}

internal struct ach
{
}

internal struct ack
{
}

internal struct acn
{
}

internal struct aem
{
}

internal struct aen
{
}

internal struct rh
{
}

internal struct zh
{
}

internal struct zi
{
}

internal struct zk
{
}

internal struct zl
{
}

internal struct zm
{
}

internal struct zn
{
}

internal struct zo
{
}

namespace APIUnmanagedBoxes
{
  internal struct acl
  {
  }

}

namespace WorksetKind
{
  internal struct Enum
  {
  }

}

namespace crs
{
  internal struct aby
  {
  }

  internal struct afu
  {
  }

  internal struct afx
  {
  }

  internal struct agn
  {
  }

  internal struct agp
  {
  }

  internal struct agx
  {
  }

  internal struct ahd
  {
  }

}

namespace crs_impl
{
  internal struct abt
  {
  }

}

namespace std
{
  internal struct ada
  {
  }

  internal struct afv
  {
  }

  internal struct agy
  {
  }

}
