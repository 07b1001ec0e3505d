/*
 * Defines the records passed between Revit readers and their consumers, along with their byte
 * serialization. ObjectData holds the material, object type and two flags. FootingIsolatedData,
 * PlanarObjectData and BeamData add geometry and section data. Each SaveTo allocates an exact-size
 * array: it writes the base block first, then the subclass fields. Each SetFrom reads the same
 * fields in the same order and advances a shared nIdx cursor, so any change to one method's field
 * order or sizes must be matched in the other. The subclasses also release their Contour or
 * ProfType on Dispose.
 */
using System;
using System.Text;
using System.IO;
using System.Linq;
using System.Collections.Generic;
using Autodesk.Revit.DB;
using Autodesk.AdvanceSteel.DocumentManagement;
using Autodesk.AdvanceSteel.Geometry;
using Autodesk.AdvanceSteel.Modelling;
using Autodesk.AdvanceSteel.Profiles;
using Autodesk.AdvanceSteel.CADAccess;
using Autodesk.SteelConnections.ASRvtGeomConversions;
using ASWrapper = Autodesk.SteelConnections.Wrapper;
using static Autodesk.SteelConnectionsDB.Utils.SteelModelUtilities;

namespace Autodesk.SteelConnectionsDB.FamilyProfile
{
	class ObjectData : IDisposable
	{
		internal enum StructuralObjectType
		{
			Unknown = 0,
			Beam = 1,
			ConcreteBeam = 2,
			FootingContinuous = 3,
			FootingIsolated = 4,
			Slab = 5,
			Wall = 6,
			Plate = 7
		}

		internal String Material { get; set; } = String.Empty;
		internal StructuralObjectType ObjectType { get; set; } = StructuralObjectType.Unknown;
		internal Boolean IsDetachedFromFamily { get; set; } = false;
		internal Boolean IsConcreteObject { get; set; } = false;

		internal ObjectData() :
			base()
		{ }

		/// <summary>
		/// Layout: Int32 byte length of the material name, its UTF-16 bytes, Int32 object type,
		/// then two one-byte flags. Example: "Steel" encodes to 10 bytes, giving 4 + 10 + 4 + 1 + 1
		/// = 20 bytes.
		/// </summary>
		internal virtual void SaveTo( ref Byte[] buff )
		{
			Byte[] materialNameBytes = Encoding.Unicode.GetBytes(Material);
			Int32 materialNameLength = materialNameBytes.Count();

			Int32 buffSize = 0;
			buffSize += sizeof( Int32 );
			buffSize += materialNameLength;
			buffSize += sizeof( Int32 );
			buffSize += sizeof( Boolean );
			buffSize += sizeof( Boolean );

			buff = new Byte[ buffSize ];
			MemoryStream writer = new MemoryStream( buff, true );
			writer.Write( BitConverter.GetBytes( materialNameLength ), 0, sizeof( Int32 ) );
			writer.Write( materialNameBytes, 0, materialNameLength );
			writer.Write( BitConverter.GetBytes( (Int32)ObjectType ), 0, sizeof( Int32 ) );
			// saving steel element properties
			writer.Write( BitConverter.GetBytes( IsDetachedFromFamily ), 0, sizeof( Boolean ) );
			writer.Write( BitConverter.GetBytes( IsConcreteObject ), 0, sizeof( Boolean ) );
		}

		/// <summary>
		/// nIdx is the read position on entry. On return it points just past the base block, where
		/// the subclass SetFrom continues.
		/// </summary>
		internal virtual void SetFrom( Byte[] buff, ref Int32 nIdx )
		{
			// The stored length is in bytes, not characters, because UTF-16 uses two bytes per
			// character here.
			Int32 matNameLength = BitConverter.ToInt32( buff, nIdx );
			nIdx += sizeof( Int32 );
			Material = Encoding.Unicode.GetString( buff, nIdx, matNameLength );
			nIdx += matNameLength;

			ObjectType = (StructuralObjectType)BitConverter.ToInt32( buff, nIdx );
			nIdx += sizeof( Int32 );
			IsDetachedFromFamily = BitConverter.ToBoolean( buff, nIdx );
			nIdx += sizeof( Boolean );
			IsConcreteObject = BitConverter.ToBoolean( buff, nIdx );
			nIdx += sizeof( Boolean );
		}

		/// <summary>
		/// The base type performs no checks and returns a null failure list, whereas BeamData
		/// returns a list.
		/// </summary>
		internal virtual Boolean IsDataValid( out List<FailureDefinitionId> failures )
		{
			failures = null;
			return true;
		}

		#region IDisposable Support
		private Boolean disposedValue = false;

		/// <summary>
		/// The base holds no resources, so it only records that disposal ran. Each subclass keeps
		/// its own separate flag.
		/// </summary>
		protected virtual void Dispose( Boolean disposing )
		{
			if ( !disposedValue )
			{
				disposedValue = true;
			}
		}

		~ObjectData()
		{
			Dispose( false );
		}

		// This code added to correctly implement the disposable pattern.
		public void Dispose()
		{
			Dispose( true );
			GC.SuppressFinalize( this );
		}
		#endregion
	}

	class FootingIsolatedData : ObjectData
	{
		internal Double Length { get; set; }
		internal Double Width { get; set; }
		internal Double Height { get; set; }
		internal Point3d Origin { get; set; }

		internal FootingIsolatedData()
		{
			ObjectType = StructuralObjectType.FootingIsolated;
			Length = Width = Height = 0.0;
			Origin = new Point3d();
		}

		/// <summary>
		/// Layout: base block, then Length, Width and Height as doubles, then Origin. The size
		/// reserves three doubles for Origin's SaveTo output.
		/// </summary>
		internal override void SaveTo( ref Byte[] buff )
		{
			Byte[] baseData = null;
			base.SaveTo( ref baseData );

			Int32 buffSize = sizeof( Double );
			buffSize += sizeof( Double );
			buffSize += sizeof( Double );
			buffSize += 3 * sizeof( Double );
			buffSize += baseData.Count();

			buff = new Byte[ buffSize ];
			MemoryStream writer = new MemoryStream( buff, true );
			writer.Write( baseData, 0, baseData.Count() );
			writer.Write( BitConverter.GetBytes( Length ), 0, sizeof( Double ) );
			writer.Write( BitConverter.GetBytes( Width ), 0, sizeof( Double ) );
			writer.Write( BitConverter.GetBytes( Height ), 0, sizeof( Double ) );
			Origin.SaveTo( writer );
		}

		internal override void SetFrom( Byte[] buff, ref Int32 nIdx )
		{
			base.SetFrom( buff, ref nIdx );

			Length = BitConverter.ToDouble( buff, nIdx );
			nIdx += sizeof( Double );
			Width = BitConverter.ToDouble( buff, nIdx );
			nIdx += sizeof( Double );
			Height = BitConverter.ToDouble( buff, nIdx );
			nIdx += sizeof( Double );
			// DeserializePoint3d advances nIdx past the point itself.
			Origin = DeserializePoint3d( buff, ref nIdx );
		}
	}

	class PlanarObjectData : ObjectData
	{
		internal Double Thickness { get; set; }
		internal Polyline3d Contour { get; set; }

		internal PlanarObjectData()
		{
			ObjectType = StructuralObjectType.Unknown;
			Thickness = 0.0;
			Contour = new Polyline3d();
		}

		internal override void SaveTo( ref Byte[] buff )
		{
			Byte[] baseData = null;
			base.SaveTo( ref baseData );

			// The contour is first written to a growable stream. GetBuffer returns the whole
			// internal array, which can be longer than the data, so Position gives the real byte
			// count.
			MemoryStream streamContour = new MemoryStream();
			Contour.SaveTo( streamContour );
			Byte[] contourBuff = streamContour.GetBuffer();
			long contourSize = streamContour.Position;

			Int32 buffSize = sizeof( Double );
			buffSize += (Int32)contourSize;
			buffSize += baseData.Count();

			// Layout: base block, Thickness as a double, then the raw contour bytes with no length
			// prefix. DeserializePolyline3d must find the contour's end on its own.
			buff = new Byte[ buffSize ];
			MemoryStream writer = new MemoryStream( buff, true );
			writer.Write( baseData, 0, baseData.Count() );
			writer.Write( BitConverter.GetBytes( Thickness ), 0, sizeof( Double ) );
			writer.Write( contourBuff, 0, (int)contourSize );
		}

		internal override void SetFrom( Byte[] buff, ref Int32 nIdx )
		{
			base.SetFrom( buff, ref nIdx );

			Thickness = BitConverter.ToDouble(buff, nIdx);
			nIdx += sizeof( Double );
			Contour = DeserializePolyline3d( buff, ref nIdx );
		}

		#region IDisposable Support
		private Boolean disposedValue = false;

		/// <summary>
		/// The contour is disposed only on an explicit Dispose, not from the finalizer. The
		/// reference is cleared in both cases.
		/// </summary>
		protected override void Dispose( Boolean disposing )
		{
			if ( !disposedValue )
			{
				if ( disposing && Contour != null )
					Contour.Dispose();
				Contour = null;
				disposedValue = true;
			}

			base.Dispose( disposing );
		}
		#endregion
	}

	class BeamData : ObjectData
	{
		internal Int32 RefAxis { get; set; }
		internal String SectionClass { get; set; }
		internal String SectionSize { get; set; }
		internal String FullSectionName { get; set; }
		internal Vector3d Normal { get; set; }
		internal Point3d StartPoint { get; set; }
		internal Point3d EndPoint { get; set; }
		internal Double OffsetOnY { get; set; }
		internal Double OffsetOnZ { get; set; }
		internal Double StartCutBack { get; set; }
		internal Double EndCutBack { get; set; }
		internal Boolean IsColumn { get; set; }
		internal Boolean IsMirrored { get; set; }
		internal String ProfTypeInternalName { get; set; }
		internal ProfileType ProfType { get; set; }

		/// <summary>
		/// RefAxis −1, empty strings, zero geometry and a null ProfType are the defaults for an
		/// unset beam.
		/// </summary>
		internal BeamData() :
			base()
		{
			ObjectType = StructuralObjectType.Beam;
			RefAxis = -1;
			SectionClass = "";
			SectionSize = "";
			FullSectionName = "";
			ProfTypeInternalName = "";
			Normal = new Vector3d();
			StartPoint = new Point3d();
			EndPoint = new Point3d();
			OffsetOnY = 0.0;
			OffsetOnZ = 0.0;
			StartCutBack = 0.0;
			EndCutBack = 0.0;
			IsColumn = false;
			IsMirrored = false;
			ProfType = null;
		}

		/// <summary>
		/// Compares type, section, geometry, offsets, flags, material and profile. Cut-backs and
		/// the two base flags are not compared, and offsets must match exactly.
		/// </summary>
		internal Boolean IsEqualTo(BeamData otherData)
		{
			if(null == otherData)
			{
				return false;
			}

			if( ObjectType != otherData.ObjectType
				|| RefAxis != otherData.RefAxis
				|| SectionClass != otherData.SectionClass
				|| SectionSize != otherData.SectionSize
				|| FullSectionName != otherData.FullSectionName
				|| !Normal.IsEqualTo( otherData.Normal )
				|| !StartPoint.IsEqualTo( otherData.StartPoint )
				|| !EndPoint.IsEqualTo( otherData.EndPoint )
				|| OffsetOnY != otherData.OffsetOnY
				|| OffsetOnZ != otherData.OffsetOnZ
				|| IsColumn != otherData.IsColumn
				|| IsMirrored != otherData.IsMirrored
				|| Material != otherData.Material
				|| ProfTypeInternalName != otherData.ProfTypeInternalName
				|| ProfType != otherData.ProfType
				)
			{
				return false;
			}

			return true;
		}

		/// <summary>
		/// Moves each end inward along the beam axis by its cut-back, then zeroes it. Example:
		/// start (0,0,0), end (1000,0,0), StartCutBack 50, EndCutBack 30 gives start (50,0,0) and
		/// end (970,0,0). A negative cut-back moves the end outward.
		/// </summary>
		internal void RemoveCutBacks()
		{
			if(Math.Abs( StartCutBack ) > 0.0)
			{
				Vector3d dir = EndPoint - StartPoint;
				dir = StartCutBack * dir.Normalize();
				StartPoint = StartPoint.Add( dir );
				StartCutBack = 0;
			}

			if (Math.Abs( EndCutBack ) > 0.0)
			{
				Vector3d dir = StartPoint - EndPoint;
				dir = EndCutBack * dir.Normalize();
				EndPoint = EndPoint.Add( dir );
				EndCutBack = 0;
			}
		}

		/// <summary>
		/// Layout after the base block: RefAxis, three length-prefixed UTF-16 strings, Normal,
		/// StartPoint, EndPoint, OffsetOnY/Z, start/end cut-backs, IsColumn, IsMirrored, and an
		/// Int32 profile length followed by the profile blob. ProfTypeInternalName is not written.
		/// </summary>
		internal override void SaveTo( ref Byte[] buff )
		{
			Byte[] baseData = null;
			base.SaveTo( ref baseData );

			Byte[] sectionClassBytes = Encoding.Unicode.GetBytes(SectionClass);
			Int32 sectionClassLength = sectionClassBytes.Count();

			Byte[] sectionSizeBytes = Encoding.Unicode.GetBytes(SectionSize);
			Int32 sectionSizeLength = sectionSizeBytes.Count();

			Byte[] fullSectionNameBytes = Encoding.Unicode.GetBytes(FullSectionName);
			Int32 fullSectionNameLength = fullSectionNameBytes.Count();

			// A null ProfType serializes as length 0 with no blob, which SetFrom maps back to
			// null.
			Int32 profTypeBufferLength = 0;
			MemoryStream profTypeStream = new MemoryStream();
			if(ProfType != null)
			{
				ProfType.SaveTo( profTypeStream );
				profTypeBufferLength = (Int32)profTypeStream.Length;
			}

			Int32 buffSize = sizeof( Int32 ); // ref axis
			buffSize += sectionClassLength;
			buffSize += sectionSizeLength;
			buffSize += fullSectionNameLength;
			buffSize += 3 * sizeof( Int32 ); // class + size + full name lengths
			buffSize += 3 * sizeof( Double ); // normal
			buffSize += 2 * 3 * sizeof( Double ); // start + end points
			buffSize += 2 * sizeof( Double ); // offseton + offsetz
			buffSize += 2 * sizeof( Double ); // start and end cutbacks
			buffSize += sizeof( Boolean ); // is column
			buffSize += sizeof( Boolean ); // is mirrored
			buffSize += baseData.Count();
			buffSize += sizeof( Int32 ); // profile type size
			buffSize += profTypeBufferLength; // profile type blob

			buff = new Byte[ buffSize ];
			MemoryStream writer = new MemoryStream( buff, true );
			writer.Write( baseData, 0, baseData.Count() );
			writer.Write( BitConverter.GetBytes( RefAxis ), 0, sizeof( Int32 ) );
			writer.Write( BitConverter.GetBytes( sectionClassLength ), 0, sizeof( Int32 ) );
			writer.Write( sectionClassBytes, 0, sectionClassLength );
			writer.Write( BitConverter.GetBytes( sectionSizeLength ), 0, sizeof( Int32 ) );
			writer.Write( sectionSizeBytes, 0, sectionSizeLength );
			writer.Write( BitConverter.GetBytes( fullSectionNameLength ), 0, sizeof( Int32 ) );
			writer.Write( fullSectionNameBytes, 0, fullSectionNameLength );
			Normal.SaveTo( writer );
			StartPoint.SaveTo( writer );
			EndPoint.SaveTo( writer );
			writer.Write( BitConverter.GetBytes( OffsetOnY ), 0, sizeof( Double ) );
			writer.Write( BitConverter.GetBytes( OffsetOnZ ), 0, sizeof( Double ) );
			writer.Write( BitConverter.GetBytes( StartCutBack ), 0, sizeof( Double ) );
			writer.Write( BitConverter.GetBytes( EndCutBack ), 0, sizeof( Double ) );
			writer.Write( BitConverter.GetBytes( IsColumn ), 0, sizeof( Boolean ) );
			writer.Write( BitConverter.GetBytes( IsMirrored ), 0, sizeof( Boolean ) );
			writer.Write( BitConverter.GetBytes( profTypeBufferLength ), 0, sizeof( Int32 ) );
			// Only the first profTypeBufferLength bytes of the stream's internal buffer are
			// copied, because that buffer may be larger.
			writer.Write( profTypeStream.GetBuffer(), 0, profTypeBufferLength );
		}

		internal override void SetFrom( Byte[] buff, ref Int32 nIdx )
		{
			base.SetFrom( buff, ref nIdx );

			RefAxis = BitConverter.ToInt32( buff, nIdx );
			nIdx += sizeof( Int32 );
			Int32 sectionClassLength = BitConverter.ToInt32( buff, nIdx );
			nIdx += sizeof( Int32 );
			SectionClass = Encoding.Unicode.GetString( buff, nIdx, sectionClassLength );
			nIdx += sectionClassLength;
			Int32 sectionSizeLength = BitConverter.ToInt32( buff, nIdx );
			nIdx += sizeof( Int32 );
			SectionSize = Encoding.Unicode.GetString( buff, nIdx, sectionSizeLength );
			nIdx += sectionSizeLength;
			Int32 fullSectionNameLength = BitConverter.ToInt32( buff, nIdx );
			nIdx += sizeof( Int32 );
			FullSectionName = Encoding.Unicode.GetString( buff, nIdx, fullSectionNameLength );
			nIdx += fullSectionNameLength;
			Normal = DeserializeVector3d( buff, ref nIdx );
			StartPoint = DeserializePoint3d( buff, ref nIdx );
			EndPoint = DeserializePoint3d( buff, ref nIdx );
			OffsetOnY = BitConverter.ToDouble( buff, nIdx );
			nIdx += sizeof( Double );
			OffsetOnZ = BitConverter.ToDouble( buff, nIdx );
			nIdx += sizeof( Double );
			StartCutBack = BitConverter.ToDouble( buff, nIdx );
			nIdx += sizeof( Double );
			EndCutBack = BitConverter.ToDouble( buff, nIdx );
			nIdx += sizeof( Double );
			IsColumn = BitConverter.ToBoolean( buff, nIdx );
			nIdx += sizeof( Boolean );
			IsMirrored = BitConverter.ToBoolean( buff, nIdx );
			nIdx += sizeof( Boolean );

			Int32 profTypeBufferLength = BitConverter.ToInt32( buff, nIdx );
			nIdx += sizeof( Int32 );
			// The profile is read from a stream limited to exactly its blob. The asserts check
			// that the blob fits the buffer and that LoadFrom consumed exactly its length.
			if(profTypeBufferLength > 0)
			{
				Int32 gotDataLength = 0;
				SCAssert.Assert((profTypeBufferLength <= buff.Length - nIdx), "Wrong ProfType serialization!!");
				MemoryStream reader = new MemoryStream( buff, nIdx, profTypeBufferLength );
				reader.Seek( 0, SeekOrigin.Begin );
				ProfType = ProfileType.LoadFrom( reader, out gotDataLength );
				SCAssert.Assert( profTypeBufferLength == gotDataLength, "Wrong ProfType serialization!!" );
				nIdx += profTypeBufferLength;

				// Returning early here means the null assignment below applies only when the
				// stored length is zero or negative.
				return;
			}
			ProfType = null;
		}

		/// <summary>
		/// The only check is whether the start and end points coincide, which would give a
		/// zero-length member. When valid, the method returns an empty list rather than null.
		/// </summary>
		internal override Boolean IsDataValid( out List<FailureDefinitionId> failures )
		{
			failures = new List<FailureDefinitionId>();
			Boolean ret = true;

			if ( StartPoint.IsEqualTo( EndPoint ) )
			{
				ret = false;
				failures.Add( RvtExtWarnings.StartEndPointsOverlap_Error );
			}

			return ret;
		}

		#region IDisposable Support
		private Boolean disposedValue = false;

		/// <summary>
		/// ProfType is disposed only on an explicit Dispose. The reference is cleared in every
		/// case, and then the base is called.
		/// </summary>
		protected override void Dispose( Boolean disposing )
		{
			if ( !disposedValue )
			{
				if ( disposing && null != ProfType )
					ProfType.Dispose();
				ProfType = null;
				disposedValue = true;
			}

			base.Dispose( disposing );
		}
		#endregion
	}
}
