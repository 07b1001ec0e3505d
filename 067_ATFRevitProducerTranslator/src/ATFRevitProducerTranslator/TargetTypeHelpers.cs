/*
 * Maps output file names to target formats and enforces which combinations of format, extension,
 * incremental translation and snapshot creation are allowed. GetTargetType resolves an extension
 * case-insensitively, and ValidateOutputName compares the result with the requested format, except
 * for FDX. The two flag validators throw for disallowed settings. A null target type is rejected
 * with ArgumentNullException throughout.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Autodesk.Revit.DB;

namespace ATFRevitProducerTranslator
{
	internal static class TargetTypeHelpers
	{
		internal static TargetType GetTargetType(string hOutName)
		{
			string extension = Path.GetExtension(hOutName);

			// The map is rebuilt on every call, and several extensions share one target; for
			// example, "model.smb" and "model.SAT" both give SAT.
			Dictionary<string, TargetType> extensionMap = new Dictionary<string, TargetType>(StringComparer.OrdinalIgnoreCase);
			extensionMap.Add(".SAT", TargetType.SAT);
			extensionMap.Add(".SMT", TargetType.SAT);
			extensionMap.Add(".SAB", TargetType.SAT);
			extensionMap.Add(".SMB", TargetType.SAT);
			extensionMap.Add(".ATFXZ", TargetType.ATFX);
			extensionMap.Add(".ATFX", TargetType.ATFXML);
			extensionMap.Add(".XML", TargetType.ATFXML);
			extensionMap.Add(".UFCAD", TargetType.UFCAD);
			extensionMap.Add(".STL", TargetType.STL);
			extensionMap.Add(".STLB", TargetType.STL);
			extensionMap.Add(".OBJ", TargetType.OBJ);
			extensionMap.Add(".FDXJ", TargetType.FDX);

			// Unknown extensions end in ArgumentException.
			if (extensionMap.ContainsKey(extension))
			{
				return extensionMap[extension];
			}

			throw new ArgumentException("Unsupported output type.", "hOutName");
		}

		internal static bool IsSTLExportOptions(ATFBaseExportOptions hObject)
		{
			return null != (hObject as STLExportOptions);
		}

		internal static bool IsOBJExportOptions(ATFBaseExportOptions hObject)
		{
			return null != (hObject as OBJExportOptions);
		}

		internal static bool IsFDXExportOptions(ATFBaseExportOptions hObject)
		{
			return null != (hObject as FDXBaseExportOptions);
		}

		internal static bool RequiresMatchingExtension(TargetType? hTargetType)
		{
			if (null == hTargetType)
			{
				throw new ArgumentNullException("hTargetType");
			}

			// Only FDX is exempt from extension matching.
			return TargetType.FDX != hTargetType.Value;
		}

		internal static void ValidateOutputName(TargetType? hTargetType, string hOutName)
		{
			if (null == hTargetType)
			{
				throw new ArgumentNullException("hTargetType");
			}
			if (null == hOutName)
			{
				throw new ArgumentNullException("hOutName");
			}

			// Short-circuit evaluation means GetTargetType is never called for FDX, so an FDX name
			// with any extension passes. For other formats, SAT with "out.stl" throws.
			if (RequiresMatchingExtension(hTargetType) && hTargetType.Value != GetTargetType(hOutName))
			{
				throw new ArgumentException("Desired output filename is incompatible with options.");
			}
		}

		internal static void ValidateIncrementalTranslation(TargetType? hTargetType, bool incrementalTranslation)
		{
			if (null == hTargetType)
			{
				throw new ArgumentNullException("hTargetType");
			}

			// ATFX has no case here, so either flag value passes for it.
			switch (hTargetType.Value)
			{
				case TargetType.SAT:
				case TargetType.STL:
				case TargetType.ATFXML:
				case TargetType.OBJ:
					if (incrementalTranslation)
					{
						throw new InvalidOperationException("Incremental translation is not supported for this format.");
					}
					break;
				case TargetType.UFCAD:
					if (!incrementalTranslation)
					{
						throw new InvalidOperationException("Non-incremental translation is not supported for this format.");
					}
					break;
				case TargetType.FDX:
					// FDX always throws, even when the flag is false, because its incremental mode
					// comes from FDXBaseExportOptions.IsIncrementalExport.
					throw new InvalidOperationException("Incremental translation must be set via the correct type of FDXBaseExportOptions.");
			}
		}

		internal static void ValidateSnapshotCreation(TargetType? hTargetType, bool createSnapshot)
		{
			if (null == hTargetType)
			{
				throw new ArgumentNullException("hTargetType");
			}

			// ATFXML and FDX are unconstrained here.
			switch (hTargetType.Value)
			{
				case TargetType.SAT:
				case TargetType.STL:
				case TargetType.OBJ:
					if (createSnapshot)
					{
						throw new InvalidOperationException("Snapshot is not supported for this format.");
					}
					break;
				case TargetType.UFCAD:
				case TargetType.ATFX:
					if (!createSnapshot)
					{
						throw new InvalidOperationException("Snapshot must be created for this format.");
					}
					break;
			}
		}

		internal static bool UsesIncrementalUpdate(TargetType target, bool isIncremental)
		{
			if (!isIncremental)
			{
				return false;
			}

			// Only UFCAD and ATFX with the flag set use the update path; incremental SAT, for
			// example, returns false.
			return target == TargetType.UFCAD || target == TargetType.ATFX;
		}
	}
}
