/*
 * Connects repository structures in unmanaged memory to .NET database access. Each connection
 * block keeps a GCHandle in its first 8 bytes: AllocHandle fills that slot, SetConnection points
 * the handle at a DbConnection, OpenConnection and CloseConnection drive it, and FreeHandle
 * releases it. A handle must be allocated before any get, set, open or close on that block. Other
 * members map DSN kinds and indexes through the DSN manager, reset or drop table caches, turn
 * AstString data and cell arrays into managed values, and compare keys for sorted containers.
 * Attach, detach, update and lock calls are forwarded to the ASRepository library, while many copy
 * and teardown entry points return their first argument or a fixed value without doing any work.
 */
using ASRepository;
using ASRepository.Migration;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;

/// <summary>
///  \brief   ASRepositoryProxy static library that implements all the
///           functionality of the old C-based ASDatabaseObjects
///           Repository classes using the .Net-based new classes
/// </summary>
internal partial class Module1
	{

		#region   AstMGDDbConnectionContainer

		/// <summary>
		/// Maps db_idx through adgs to an eDatabase and creates a new connection for it. The
		/// connection is stored in the handle already allocated in a, and is opened only if it is
		/// Closed. Returns 1 only when Open() leaves it Open. It returns 0 when no connection is
		/// stored, or when the connection was in any state other than Closed.
		/// </summary>
		unsafe internal static int OpenConnection(AstMGDDbConnectionContainer * a,DsnKind db_idx)
		{
			int retVal = 0;
			IDatabase database;

			ASRepository.eDatabase databaseNr = (ASRepository.eDatabase) adgs(GetDsnManager(), db_idx);
			database = DatabaseFactory.CreateDatabase();


			// SetConnection reuses the existing handle, so AllocHandle must have run on this block
			// first. A zero slot fails the GCHandle cast.
			SetConnection(((AddressInfo *)a),database.CreateConnection(databaseNr));

			// ReadConnection is checked before GetConnection is used, so a null from
			// CreateConnection never reaches the State check.
			if (!object.ReferenceEquals(null, ReadConnection(((AddressInfo *)a))))
			{
				if (GetConnection(((AddressInfo *)a)).State == ConnectionState.Closed)
				{
					GetConnection(((AddressInfo *)a)).Open();
					retVal = (GetConnection(((AddressInfo *)a)).State == ConnectionState.Open ? 1 : 0);
				}
			}
    		return retVal;
		}


		/// <summary>
		/// Mirror of OpenConnection. Returns 1 only if the connection was Open and Close() leaves
		/// it Closed. Returns 0 when no connection is stored, or when it was already Closed or in
		/// another state.
		/// </summary>
		unsafe internal static int CloseConnection(AstMGDDbConnectionContainer * a)
		{
			int retVal = 0;

			if (!object.ReferenceEquals(null, ReadConnection(((AddressInfo *)a))))
			{
				if (GetConnection(((AddressInfo *)a)).State == ConnectionState.Open)
				{
					GetConnection(((AddressInfo *)a)).Close();
					retVal = (GetConnection(((AddressInfo *)a)).State == ConnectionState.Closed ? 1 : 0);
				}
			}
    		return retVal;
		}

		/// <summary>
		/// Releases only the handle and zeroes the slot. The DbConnection is not closed here, so
		/// call CloseConnection first if it may still be open.
		/// </summary>
		unsafe internal static void FreeConnection(AstMGDDbConnectionContainer * a)
		{
			FreeHandle(((AddressInfo *)a));
		}

		#endregion

		#region AstMGDDbConcreteConnectionPool_1

		/// <summary>
		/// Reaches the connection stored in a block's handle for OpenConnection and
		/// CloseConnection. It needs a slot filled by AllocHandle.
		/// </summary>
		[SecuritySafeCritical]
		unsafe internal static DbConnection GetConnection(AddressInfo * a)
		{
			// The first 8 bytes of the native block hold a GCHandle as a 64-bit integer; this
			// layout assumes a 64-bit process. A zero slot, as left by FreeHandle, is not a valid
			// handle, and the cast fails on it.
			IntPtr ptr = new IntPtr(*(long *)a);
			GCHandle handle = (GCHandle) ptr;
			return (DbConnection) handle.Target;
		}
		/// <summary>
		/// Reads the slot the same way as GetConnection. OpenConnection and CloseConnection call
		/// this first to test whether the handle has any target.
		/// </summary>
		[SecuritySafeCritical]
		unsafe internal static DbConnection ReadConnection(AddressInfo * a)
		{
			IntPtr ptr = new IntPtr(*(long *)a);
			GCHandle handle = (GCHandle) ptr;
			return (DbConnection) handle.Target;
		}
		/// <summary>
		/// Swaps the target of the handle already in the slot instead of allocating a new one, so
		/// the slot value is unchanged. The previous target is dropped from this handle without
		/// being closed. Returns a so calls can be chained.
		/// </summary>
		[SecurityCritical,DebuggerStepThrough()]
		unsafe internal static AddressInfo * SetConnection(AddressInfo * a, DbConnection t)
		{
			IntPtr ptr = new IntPtr(*(long *)a);
			GCHandle handle = (GCHandle) ptr;
			handle.Target = t;
			return a;
		}

		[SecurityCritical,DebuggerStepThrough()]
		unsafe internal static void FreeHandle(AddressInfo * a)
		{
			IntPtr ptr = new IntPtr(*(long *)a);
			GCHandle handle = (GCHandle) ptr;
			// The slot is zeroed right after Free, so a stale value is never mistaken for a live
			// handle. A second FreeHandle on the same block still fails on the zeroed slot.
			handle.Free();
			*((long *) (a)) = 0L;
		}
		#endregion

		#region AstMGDPointerHandleSource

		/// <summary>
		/// Overwrites the slot without freeing what it held before. Use it only on a fresh block or
		/// one cleared by FreeHandle, otherwise the earlier handle is never freed.
		/// </summary>
		[DebuggerStepThrough(),SecuritySafeCritical]
		unsafe internal static AddressInfo * AllocHandle(AddressInfo * a)
		{
			// The handle is allocated with no target, so SetConnection can later swap the connection in
			// place without reallocating. The native block owns it until FreeHandle frees it.
			IntPtr ptr = (IntPtr) GCHandle.Alloc(null);
			*((long *) (a)) = (long) ptr.ToPointer();

			return a;
		}
		#endregion

		#region AstCbArgs

		unsafe internal static void acoy(AstCbArgs * a)
		{
		}

		/// <summary>
		/// Allocates a second, independent handle in a that targets the same object as r's handle.
		/// Both blocks then share one connection: closing it through either block affects the
		/// other, and each handle must be freed separately.
		/// </summary>
		[SpecialName()]
		unsafe internal static AddressInfo * AllocHandle(AddressInfo * a,AddressInfo * r)
		{
			IntPtr sourcePtr = new IntPtr(*(long *)r);
			GCHandle handle = (GCHandle) sourcePtr;
			IntPtr ptr = (IntPtr) GCHandle.Alloc(handle.Target);


			*((long *) (a)) = (long) ptr.ToPointer();

			return a;
		}
		#endregion

		#region AstIntList

		/// <summary>
		/// Only the 64-bit pointer stored at curArray is tested. When it is zero, bakz is skipped,
		/// so an empty array is passed over safely.
		/// </summary>
		unsafe internal static void acph(AstIntList * a,NativeBlob45*** curArray,int numElements)
		{
			
			if (((*((long *) (curArray))!=0L)))
			{
				bakz((byte **) curArray);
			}

		}

		unsafe internal static void acpi(AstIntList * a)
		{
		//-- NA
		}
		#endregion

		#region AstMGDPointerHandleSource Transfer

		/// <summary>
		/// Copies r's connection into the handle already allocated in a, so both blocks refer to
		/// the same DbConnection object. Unlike the two-argument AllocHandle, no new handle is
		/// created, and a must already hold one.
		/// </summary>
		unsafe internal static AddressInfo * SetConnection(AddressInfo * a,AddressInfo * r)
		{
			DbConnection connection = ReadConnection(r);

			IntPtr ptr;
			ptr = new IntPtr(*(long *)a);
			GCHandle handle = (GCHandle) ptr;
			handle.Target = connection;

			return a;
		}

		#endregion

		#region StructDefaultIntMarshal

		/// <summary>
		/// Returns a unchanged without reading other, so no fields are copied. The same holds for
		/// every copy and __placement_new pair below.
		/// </summary>
		unsafe internal static StructDefaultIntMarshal* acpz(StructDefaultIntMarshal * a,StructDefaultIntMarshal * other)
		{
			return a;
		}

		unsafe internal static StructDefaultIntMarshal * __placement_new(StructDefaultIntMarshal * a, StructDefaultIntMarshal * other)
		{
			return a;
		}

		#endregion

		#region StructDefaultDblMarshal

		unsafe internal static StructDefaultDblMarshal * acqa(StructDefaultDblMarshal * a,StructDefaultDblMarshal * other)
		{
			return a;
		}

		unsafe internal static StructDefaultDblMarshal * __placement_new(StructDefaultDblMarshal * a, StructDefaultDblMarshal * other)
		{
			return a;
		}

		#endregion

		#region StructDefaultStrMarshal

		unsafe internal static StructDefaultStrMarshal * acqb(StructDefaultStrMarshal * a,StructDefaultStrMarshal * other)
		{
			return a;
		}

		unsafe internal static StructDefaultStrMarshal * __placement_new(StructDefaultStrMarshal * a, StructDefaultStrMarshal * other)
		{
			return a;
		}
		#endregion

		#region StructPairsConstraint

		unsafe internal static void acqg(StructPairsConstraint * a)
		{
			//-- NA
		}
		#endregion

		#region Prompts

		unsafe internal static Prompts * acqy(Prompts * a,Prompts * other)
		{
			return a;
		}

		unsafe internal static Prompts * __placement_new(Prompts * a, Prompts * other)
		{
			return a;
		}

		#endregion

		#region StructDBFile

		unsafe internal static void acrv(StructDBFile * a)
		{
			//-- NA
		}

		unsafe internal static void acrx(StructDBFileArr * a)
		{
			//-- NA
		}

		#endregion

		#region DwgDataManagerDefaultImpl

		unsafe internal static int acsc(DwgDataManagerDefaultImpl * a,AstString * tableName,DSCDwgTable** pTable)
		{
			//--NA
			return 0;
		}


		unsafe internal static int acsc(DwgDataManagerDefaultImpl * a,AstString * tableName,DSCDwgTable** pTable,void * pDwg)
		{
			//--NA
			return 0;
		}


		unsafe internal static int acsc(DwgDataManagerDefaultImpl * a,AstString * tableName,NativeBlock0143 * columns,DSCDwgTable** pTable,void * pDwg)
		{
			//--NA
			return 0;
		}


		unsafe internal static int acsd(DwgDataManagerDefaultImpl * a,AstString * createStatement,DSCDwgTable** pTable,void * pDwg)
		{
			//--NA
			return 0;
		}


		unsafe internal static int acse(DwgDataManagerDefaultImpl * a,AstString * tableName,DSCDwgTable** pTable)
		{
			//--NA
			return 0;
		}


		unsafe internal static int acse(DwgDataManagerDefaultImpl * a,AstString * tableName,void * pTableDwg,DSCDwgTable** pTable)
		{
			//--NA
			return 0;
		}


		unsafe internal static int acsf(DwgDataManagerDefaultImpl * a,AstString * tableName,void * pTableDwg,AstPartialTable * partialTable)
		{
			//--NA
			return 0;
		}


		unsafe internal static int acsg(DwgDataManagerDefaultImpl * a,AstString * tableName)
		{
			//--NA
			return 0;
		}


		unsafe internal static int acsh(DwgDataManagerDefaultImpl * a,AstString * tableName,void * dwg)
		{
			//--NA
			return 0;
		}

		unsafe internal static int acsi(DwgDataManagerDefaultImpl * a,void * dwg)
		{
			//--NA
			return 0;
		}

		unsafe internal static int acsj(DwgDataManagerDefaultImpl * a,AstStringArray * tableNames,void * pTableDwg)
		{
			//--NA
			return 0;
		}

		#endregion

		#region DwgDataTableCell

		unsafe internal static void acst(DSCDwgTableCell * a)
		{
			//-- NA
		}

		#endregion

		#region AstIntArr
		/// <summary>
		/// Same zero-pointer test as acph: bakz runs only when the array pointer behind curArray is
		/// nonzero.
		/// </summary>
		unsafe internal static void acuu(AstIntArr * a,int** curArray,int numElements)
		{

			if ((*((long *) (curArray))!=0L))
			{
				bakz((byte **) curArray);
			}

		}

		unsafe internal static void acuv(AstIntArr * a)
		{
			//-- NA
		}
		#endregion

		#region AstIntArrPtr
		unsafe internal static void acux(AstIntArrPtr * a)
		{
			//-- NA
		}
		#endregion

		#region AstDblArr
		unsafe internal static void acuy(AstDblArr * a,double** curArray,int numElements)
		{

			if ((*((long *) (curArray))!=0L))
			{
				bakz((byte **) curArray);
			}

		}
		unsafe internal static void acuz(AstDblArr * a)
		{
			//NA
		}
		#endregion

		#region AstStrArrP
		unsafe internal static void acva(AstStrArrP * a,int** curArray,int numElements)
		{

			if ((*((long *) (curArray))!=0L))
			{
				bakz((byte **) curArray);
			}

		}

		unsafe internal static void acvb(AstStrArrP * a)
		{
			//-- NA
		}
		#endregion

		#region AstValueStr

		unsafe internal static void acvc(AstValueStr * a)
		{
			//-- NA
		}
		#endregion

		#region AstRepositoryCache

		/// <summary>
		/// Forwards newLen to bamw without any range check.
		/// </summary>
		internal unsafe static void acvt(int newLen)
		{
			bamw(newLen);
		}

		internal unsafe static void acvu(int cacheIdx)
		{
			// The cache index is first mapped to a DSN index through adgv, then passed to bamx as
			// an int.
			bamx((int) adgv(GetDsnManager(), cacheIdx));
		}

		/// <summary>
		/// Calls bamw with 0 for each of the 18 listed tables in turn. After that,
		/// ResetAllDatabaseCaches clears the database-level caches, so the table resets always come
		/// first.
		/// </summary>
		internal unsafe static void ResetRepositoryCaches()
		{
			bamw(ASRepositoryProxyMan.eTables.T_ITEM_INSTANCE, 0);
			bamw(ASRepositoryProxyMan.eTables.T_ANLAGENTEIL_KATEGORIE, 0);
			bamw(ASRepositoryProxyMan.eTables.T_ANLAGEN_KATEGORIE, 0);
			bamw(ASRepositoryProxyMan.eTables.V_ITEM_CATEGORIES, 0);
			bamw(ASRepositoryProxyMan.eTables.V_ITEM_PROJECTS, 0);
			bamw(ASRepositoryProxyMan.eTables.T_USER, 0);
			bamw(ASRepositoryProxyMan.eTables.T_PROJECT, 0);
			bamw(ASRepositoryProxyMan.eTables.T_ATTRIBUTE_TYPE, 0);
			bamw(ASRepositoryProxyMan.eTables.T_ATTRIBUT_TYPE_CONTENTS, 0);
			bamw(ASRepositoryProxyMan.eTables.T_HOLE, 0);
			bamw(ASRepositoryProxyMan.eTables.T_CONSTRUCTION_TYPE, 0);
			bamw(ASRepositoryProxyMan.eTables.T_COVERL, 0);
			bamw(ASRepositoryProxyMan.eTables.T_COVERL_SIZE, 0);
			bamw(ASRepositoryProxyMan.eTables.T_ITEM_GROUPS, 0);
			bamw(ASRepositoryProxyMan.eTables.T_TEXT_REPLACEMENT, 0);
			bamw(ASRepositoryProxyMan.eTables.T_MATERIAL, 0);
			bamw(ASRepositoryProxyMan.eTables.T_ANNOTATION_TYPE, 0);
			bamw(ASRepositoryProxyMan.eTables.T_ANCHOR_STANDARD, 0);
			ResetAllDatabaseCaches();
		}

		/// <summary>
		/// Walks eDatabase values 0 through 16, making 17 resetCache calls in total. Each call
		/// passes string.Empty as the table name. A database added past value 16 would not be
		/// reset.
		/// </summary>
		internal unsafe static void ResetAllDatabaseCaches()
		{
			int db = 0;

			do
			{
				DatabaseAccess.resetCache((eDatabase) db, string.Empty);
				db += 1;
			}
			while (db < 17);
		}
		#endregion

		#region AstRepositoryCacheCectioon	

		internal unsafe static void acvx()
		{
			//-- NA
		}
		#endregion

		#region AstError

		internal unsafe static void acvy()
		{
			//-- NA
		}
		#endregion

		#region AstCspCellDataArr

		/// <summary>
		/// The leading int of cellDataArr is its cell count. Returns 1 and rebuilds retArr only
		/// when the count is nonzero and the first cell is a string; only that first cell's type is
		/// checked. Otherwise it returns 0 and leaves retArr as it was. For 3 cells, retArr is
		/// truncated, room for 11 items is reserved, and three strings are written.
		/// </summary>
		unsafe internal static int StringCellsToArray(RowBuffer * cellDataArr,AstStringArray * retArr)
		{
			int retVal = 0;
			if ((*((int *) (cellDataArr))!=0))
			{
				if ((AstItemType.BaseTypes.AST_CELL_TYPE_STRING==CellType(RowCell(cellDataArr,0))))
				{
					retVal = 1;
					TruncateStringArray(retArr,0);								//-- clear all elements from the string array
					ReserveStringArray(retArr,(*((int *) (cellDataArr)))+8);		//-- pre allocate the Array size

					var it = 0;
					while (it < (*((int *) (cellDataArr))))																							//-- convert AstCspCellData array into an string array
					{
						AstString* newStr = CellString(RowCell(cellDataArr,it));
						// The target index is read again from retArr's leading int on every pass
						// instead of using it.
						SetStringArrayItem(retArr,(*((int *) (retArr))),newStr);
						it++;
					}
				}
			}
			return retVal;
		}
		#endregion

		#region AstDatabaseAccess
		/// <summary>
		/// Maps a SQL type code to the code that DbTypeToCellType accepts. For example, 12 gives -8
		/// (string cell), 8 gives 8 (double cell), and any unlisted code such as 5 falls to the
		/// default 4 (integer cell).
		/// </summary>
		internal static int SqlTypeToDbType(int sqlDataType)
		{
			switch (sqlDataType)
			{
			default:
				return 4;				//-- AST_DB_INT

			case -10:
			case -9:
			case -1:
			case 1:
			case 12:
				return -8;				//-- AST_DB_LONG

			case -7:
				return (-7);			//-- AST_DB_TINY_INT
			case 2:
			case 3:
			case 6:
			case 7:
			case 8:
				return 8;				//-- AST_DB_DOUBLE
			case 9:
			case 10:
			case 11:
				return 11;				//-- AST_DB_STRING
			}
		}


		/// <summary>
		/// Codes outside 4, 8, -8, 11 and -7 leave the result as AST_CELL_TYPE_UNDEFINED. For
		/// example, -7 from SqlTypeToDbType ends up as AST_CELL_TYPE_POINTER.
		/// </summary>
		internal unsafe static AstItemType.BaseTypes DbTypeToCellType(int astsqlDataType)
		{
			AstItemType.BaseTypes databaseType = AstItemType.BaseTypes.AST_CELL_TYPE_UNDEFINED;

			switch (astsqlDataType)
			{

			case (4):
				databaseType = AstItemType.BaseTypes.AST_CELL_TYPE_INTEGER;
				break;

			case (8):
				databaseType = AstItemType.BaseTypes.AST_CELL_TYPE_DOUBLE;
				break;

			case (-8):
				databaseType = AstItemType.BaseTypes.AST_CELL_TYPE_STRING;

				break;
			case (11):
				databaseType = AstItemType.BaseTypes.AST_CELL_TYPE_PERSISTENT_OBJECT_ID;
				break;
			case (-7):
				databaseType = AstItemType.BaseTypes.AST_CELL_TYPE_POINTER;
				break;
			}
			return databaseType;

		}
		#endregion

		#region AstRepositoryAccess

		/// <summary>
		/// The DSN kind is mapped through adgs and the table name is converted with ast2mgd. Any
		/// exception is handed to handleException.
		/// </summary>
		unsafe internal static void ResetTableCache(DsnKind givenDBIndex,AstString * p_Tablename)
		{
			try
			{
				DatabaseAccess.resetCache(((eDatabase)adgs(GetDsnManager(), givenDBIndex)), ast2mgd(p_Tablename));
			}
			catch (Exception ex)
			{
				handleException(ex);
			}
		}



		/// <summary>
		/// The AST_REPOS database is always searched first. Only when that search returns 0 is
		/// givenDBIndex searched, and its result is returned as is. Any nonzero first result is
		/// reported as 1, not as its own value.
		/// </summary>
		unsafe internal static int LookupCell(DsnKind givenDBIndex,AstString * p_Tablename,AstString * p_ColumnName,AstCellData * p_Key,int iColumn,AstCellData * cell)
		{
			if (LookupCellInDatabase(DsnKind.AST_REPOS,p_Tablename,p_ColumnName,p_Key,iColumn,cell)==0)
			{
				return LookupCellInDatabase(givenDBIndex,p_Tablename,p_ColumnName,p_Key,iColumn,cell);
			}
			return 1;
		}

		/// <summary>
		/// Creates a fresh database object for each call. Returns 0 if mapping or detaching throws,
		/// after passing the exception to handleException.
		/// </summary>
		unsafe internal static int DetachDatabase(DsnKind db_idx)
		{
			int retVal = 0;
			try
			{
				eDatabase database = (eDatabase)adgs(GetDsnManager(), db_idx);
				retVal = DatabaseFactory.CreateDatabase().DetachDatabase(database, false);
			}
			catch (Exception ex)
			{
				handleException(ex);
			}

			return retVal;
		}

		/// <summary>
		/// Tries at most 3 times and stops at the first call that does not throw, even if that call
		/// returned 0. If all three throw, handleException runs three times and 0 is returned.
		/// </summary>
		unsafe internal static int AttachDatabaseWithRetries(AstString * filePath)
		{
			int retVal = 0;
			for (int retry = 0; retry < 3; ++retry )
			{
				try
				{
					retVal = AttachDatabase(filePath);
					break; //Success
				}
				catch (Exception ex)
				{
					handleException(ex);
				}
			}
			return retVal;
		}
		/// <summary>
		/// Same retry rule as the AstString overload: up to 3 attempts, stopping at the first one
		/// without an exception.
		/// </summary>
		internal static int AttachDatabaseWithRetries(DsnKind db_idx)
		{
			int retVal = 0;
			for (int retry = 0; retry < 3; ++retry )
			{
				try
				{
					// The attach result becomes the return value.
					retVal = AttachDatabase(db_idx);
					break; //Success
				}
				catch (Exception ex)
				{
					handleException(ex);
				}
			}
			return retVal;
		}


		/// <summary>
		/// DetachDatabase runs only if acor returns nonzero, and its result replaces acor's. A zero
		/// from acor, or an exception, gives 0.
		/// </summary>
		unsafe internal static int acyg(AstString * filePath)
		{
			int retVal = 0;
			try
			{
				retVal = acor(filePath);
				if (retVal!=0)
				{
					retVal = DetachDatabase(filePath);
				}
			}
			catch (Exception ex)
			{
				handleException(ex);
			}
			return retVal;
		}

		/// <summary>
		/// Creates a new database object on each call and returns its engine check as is.
		/// </summary>
		unsafe internal static bool CheckDbEngine(bool doAutoRepair)
		{
			IDatabase database = DatabaseFactory.CreateDatabase();
			return database.CheckDbEngine(doAutoRepair);
		}
		#endregion

		#region StructTablePairs

		unsafe internal static void aczg(StructTablePairs * a)
		{
			//-- NA
		}

		unsafe internal static void aczi(AstBoolArr * a,bool** curArray,int numElements)
		{

			if ((*((long *) (curArray))!=0L))
			{
				bakz((byte **) curArray);
			}
		}
		#endregion

		#region AstDatabaseGratingAccess

		unsafe internal static AstDatabaseGratingAccess * adae(AstDatabaseGratingAccess * a,AstDatabaseGratingAccess * other)
		{
			return a;
		}

		unsafe internal static AstDatabaseGratingAccess * __placement_new(AstDatabaseGratingAccess * a, AstDatabaseGratingAccess * other)
		{
			return a;
		}

		/// <summary>
		/// Each of adaf to adaj forwards unchanged to its counterpart, adao to adas, one to one.
		/// </summary>
		unsafe internal static int adaf(AstString * sql,NativeBlock0542 * pio_Table)
		{
			return adao(sql,pio_Table);
		}

		unsafe internal static int adag(AstString * sql,NativeBlock0763 * pio_Table)
		{
			return adap(sql,pio_Table);
		}

		unsafe internal static int adah(AstString * sql,NativeBlock0552 * pio_Table)
		{
			return adaq(sql,pio_Table);
		}

		unsafe internal static int adai(AstString * sql,NativeBlock0562 * pio_Table)
		{
			return adar(sql,pio_Table);
		}

		unsafe internal static int adaj(AstString * sql,NativeBlock0752 * pio_Table)
		{
			return adas(sql,pio_Table);
		}
		#endregion

		#region StructExtnamesToIntnamesMarshal

		unsafe internal static StructExtnamesToIntnamesMarshal * addi(StructExtnamesToIntnamesMarshal * a,StructExtnamesToIntnamesMarshal * other)
		{
			return a;
		}

		unsafe internal static StructExtnamesToIntnamesMarshal * __placement_new(StructExtnamesToIntnamesMarshal * a, StructExtnamesToIntnamesMarshal * other)
		{
			return a;
		}
		#endregion

		#region AstDatabaseAccess

		/// <summary>
		/// Both a null row and a DBNull column give null, so callers never see DBNull.Value. An
		/// index outside the row's columns throws from DataRow.
		/// </summary>
		internal unsafe static object row2obj(DataRow obj,int nIdx)
		{
			if (obj == null)
			{
				return null;
			}
			if (obj.IsNull(nIdx))
			{
				return null;
			}
			return obj[nIdx];
		}

		#endregion

		#region StructProfileMasterTable

		unsafe internal static Record80Slot15* addj(StructProfileMasterTable* masterTableRecord, StructProfileMasterTable.eTypes type)
		{
			return loadSectionTypeSubList(masterTableRecord, type);
		}
		#endregion


		#region StructExtnamesToIntnamesMarshal

		unsafe internal static void aded(AstString *internalName, AstString *externalName)
		{
			// bala runs only when aphv returns something other than 1.
			if (aphv(externalName,internalName)!=1)
			{
				bala(internalName,externalName);
			}
		}
		#endregion

		#region StructExtnamesToIntnamesMarshal

		/// <summary>
		/// Comparator for sorted lookups on AstString keys. If either pointer is null, including
		/// both, it returns -1 instead of comparing.
		/// </summary>
		unsafe internal static int adej(void *search_idx, void *search_struct)
		{
			if (search_idx != null && search_struct != null)
			{
				return CompareAstStrings((AstString *) search_idx, (AstString *) search_struct);
			}
			return -1;

		}


		#endregion

		#region AstConstructionTypes

		unsafe internal static void adex(AstConstructionType* a)
		{
			//-- NA
		}


		unsafe internal static void adey(AstConstructionTypeArr* a)
		{
			//-- NA
		}
		#endregion

		#region AstDSNManager

		/// <summary>
		/// Reads the DSN index from the first field of the manager block.
		/// </summary>
		unsafe internal static AstDSNDefinitions.eIndex GetDsnIndex(AstDSNManager * a)
		{
			return *((AstDSNDefinitions.eIndex *) (a));
		}

		unsafe internal static void adgp(AstDSNManager * a,AstDSNDefinitions.eIndex Idx)
		{
			// Only values above AST_INVALID_INDEX are stored. An invalid index leaves the current
			// one unchanged.
			if (Idx > AstDSNDefinitions.eIndex.AST_INVALID_INDEX)
			{
				*((AstDSNDefinitions.eIndex *) (a)) = Idx;
			}
		}

		/// <summary>
		/// Shifts an add-in index up by AST_IDX_REPOS. The int-returning overload below undoes
		/// this, so adgu(a, adgu(a, n)) returns n.
		/// </summary>
		unsafe internal static AstDSNDefinitions.eIndex adgu(AstDSNManager * a,int addInIdx)
		{
			return (AstDSNDefinitions.eIndex) (addInIdx + AstDSNDefinitions.eIndex.AST_IDX_REPOS);
		}

		unsafe internal static int adgu(AstDSNManager * a,AstDSNDefinitions.eIndex addInIdx)
		{
			return addInIdx -AstDSNDefinitions.eIndex.AST_IDX_REPOS;
		}

		/// <summary>
		/// bapw is called before the count is read from bapv's leading int. Indexes at or above
		/// that count plus AST_IDX_REPOS are returned as offsets from that point. For a count of 3,
		/// AST_IDX_REPOS+3 gives 0 and AST_IDX_REPOS+4 gives 1. Anything lower gives -1.
		/// </summary>
		unsafe internal static int adgw(AstDSNManager * a,AstDSNDefinitions.eIndex cacheIndex)
		{
			bapw();
			int nSysCaches = (*((int *) (bapv()))) + (int) AstDSNDefinitions.eIndex.AST_IDX_REPOS;

			if ((int) cacheIndex >= nSysCaches)
			{
				return ((int) cacheIndex - nSysCaches);
			}
			return -1;
		}
		#endregion

		#region IDSNDwgIndexIdentifier

		unsafe internal static void adhj(IDSNDwgIndexIdentifierArr * a)
		{
		//-- NA
		}

		unsafe internal static void adhk(IDSNDwgIndexIdentifierArr * a,IDSNDwgIndexIdentifier*** curArray,int numElements)
		{

			if ((*((long *) (curArray))!=0L))
			{
				bakz((byte **) curArray);
			}

		}
		#endregion

		#region StructDSNPair

		/// <summary>
		/// Uses adgr's cache index and falls back to adgy only when adgr returns a negative value.
		/// </summary>
		unsafe internal static int adhx()
		{
			int nCacheIdx = adgr(GetDsnManager());
			if (nCacheIdx < 0)
			{
				nCacheIdx = adgy(GetDsnManager());
			}
			return nCacheIdx;
		}


		/// <summary>
		/// A negative cache index is returned as eIndex -1 without calling adgv.
		/// </summary>
		unsafe internal static AstDSNDefinitions.eIndex adhy()
		{
			int nCacheIdx = adhx();

			if (nCacheIdx > -1)
			{
				return adgv(GetDsnManager(), nCacheIdx);
			}
			return (AstDSNDefinitions.eIndex)(-1);
		}
		#endregion

		#region AstUserTable

		unsafe internal static AstUserTable * adhz(AstUserTable * a,AstUserTable * other)
		{
			return a;
		}

		unsafe internal static AstUserTable * __placement_new(AstUserTable * a, AstUserTable * other)
		{
			return a;
		}
		#endregion

		#region DbServices

		unsafe internal static DbServices * adih(DbServices * a,DbServices * other)
		{
			return a;
		}

		unsafe internal static DbServices * __placement_new(DbServices * a, DbServices * other)
		{
			return a;
		}

        /// <summary>
        /// Each of adii, adij and adik forwards to the DatabaseUpdater singleton. adij converts the
        /// path with ast2mgd first.
        /// </summary>
        internal unsafe static void adii()
		{
			DatabaseUpdater.Instance.UpdateAllASDatabases();
		}

        internal unsafe static void adij(AstString * dbPath)
		{
			DatabaseUpdater.Instance.UpdateDatabase(ast2mgd(dbPath));
		}

		internal unsafe static void adik()
		{
			DatabaseUpdater.Instance.PatchAllASDatabases();
		}
		#endregion

		#region InitSqlSrvRepository

		unsafe internal static InitSqlSrvRepository * adil(InitSqlSrvRepository * a,InitSqlSrvRepository * other)
		{
			return a;
		}

		unsafe internal static InitSqlSrvRepository * __placement_new(InitSqlSrvRepository * a, InitSqlSrvRepository * other)
		{
			return a;
		}
		#endregion

		#region AstMutex
		internal unsafe static void adim()
		{
			//-- NA
		}

		internal unsafe static void adin()
		{
			//-- NA
		}

		/// <summary>
		/// adio and adip must be called in pairs, locking before unlocking, around the code they
		/// guard.
		/// </summary>
		internal unsafe static void adio()
		{
			LockClass.@lock();
		}

		internal unsafe static void adip()
		{
			LockClass.unlock();
		}
		#endregion

		#region StructDefaultIntMarshal

		unsafe internal static int adja(void *x1, void *x2)
		{
			return baqo(x1, x2);
		}
		#endregion

		#region AstRepositoryCache

		/// <summary>
		/// A negative cacheIdx means "use the DSN manager's current index". In that case, if the
		/// current kind is AST_REPOS or AST_SQLSRV and the index is below 2, nothing is dropped. A
		/// non-negative cacheIdx is passed straight to DropTableCache with no kind check. For
		/// example, -1 with AST_REPOS at index 1 does nothing; at index 2 the T_VIEW cache for 2 is
		/// dropped.
		/// </summary>
		unsafe internal static void adjg(int cacheIdx)
		{
			int idx = cacheIdx;

			if (cacheIdx < 0)
			{
				DsnKind givenDBIndex = GetDsnKind(GetDsnManager());
				idx = (int)GetDsnIndex(GetDsnManager());

				if ((givenDBIndex == DsnKind.AST_REPOS || givenDBIndex == DsnKind.AST_SQLSRV) && (idx < 2))
				{
					return;
				}
			}

			DropTableCache(ASRepositoryProxyMan.eTables.T_VIEW, idx);
		}
		#endregion	

		#region StructDefaultIntMarshal

		unsafe internal static void adjo()
		{
			// Registers adjp with _atexit_m.
			_atexit_m(&adjp);
		}
		#endregion

        #region DSCErrStacks
        /// <summary>
        /// START and HALT set cry to 1 and 0; ON and OFF do the same for crz. Any other value
        /// changes neither field.
        /// </summary>
        internal static void dsc_error_admin(Admin_ctrl what_to_do)
		{
			switch (what_to_do)
			{
				case Admin_ctrl.DSC_START:
					{
						cry = 1;
						break;
					}
				case Admin_ctrl.DSC_HALT:
					{
						cry = 0;
						break;
					}
				case Admin_ctrl.DSC_ON:
					{
						crz = 1;
						break;
					}
				case Admin_ctrl.DSC_OFF:
					{
						crz = 0;
						break;
					}
			}
		}

		/// <summary>
		/// Returns 1 whenever crx is 0 or more, so -1 is the only value that reads as nothing
		/// stacked.
		/// </summary>
		internal static int dsc_messages_stacked()
		{
			return (crx > -1 ? 1 : 0);
		}
		#endregion

		#region AstTransparentSqlArrArr

		/// <summary>
		/// adjx, adjy and adjz ignore their arguments and always return 0.
		/// </summary>
		unsafe internal static int adjx(NativeEstuary * a,RowBuffer * row,StructErrorMessages * result)
		{
			return 0;
		}



		unsafe internal static int adjy(NativeEstuary * a,int idx,RowBuffer * row)
		{
			return 0;
		}

		unsafe internal static int adjz(NativeEstuary * a,ColumnSet * columns)
		{
			return 0;
		}
		#endregion

		#region AstCspTransparentSqlArrArr

		/// <summary>
		/// adkd, adke and adkf always return 1 whatever the index, and adki always returns 0.
		/// </summary>
		unsafe internal static int adkd(SizedBlock111 * a)
		{
			return 1;
		}


		unsafe internal static int adke(SizedBlock111 * a, int idx)
		{
			return 1;
		}



		unsafe internal static int adkf(SizedBlock111 * a, int idx)
		{
			return 1;
		}


		unsafe internal static int adki(SizedBlock111 * a,StructErrorMessages * el)
		{
			return 0;
		}
		#endregion

		#region AstString

		/// <summary>
		/// PtrToStringUni reads UTF-16 characters up to the first null character.
		/// </summary>
		unsafe internal static string ast2mgd(AstString * str)
		{
			return Marshal.PtrToStringUni((IntPtr)AstStringChars(str));
		}


		/// <summary>
		/// The leading int of the array block is its item count, so a count of 0 gives an empty
		/// list. Each item is converted the same way as the single-string overload.
		/// </summary>
		unsafe internal static List<string> ast2mgd(AstStringArray * stringArray)
		{
			int it;
			List<string> ret = new List<string>();

			it = 0;
			while (it < (*((int *) (stringArray))))
			{
				string newStr = Marshal.PtrToStringUni((IntPtr)AstStringChars(StringArrayItem(stringArray,it)));
				ret.Add(newStr);
				it++;
			}
			return ret;
		}

		/// <summary>
		/// Same conversion as ast2mgd, but the strings are stored as objects for callers that need
		/// a List&lt;object&gt;.
		/// </summary>
		unsafe internal static List<object> ast2mgdObj(AstStringArray * stringArray)
		{
			int it;
			var ret = new List<Object>();

			it = 0;
			while (it < (*((int *) (stringArray))))
			{
				string newStr = Marshal.PtrToStringUni((IntPtr)AstStringChars(StringArrayItem(stringArray,it)));
				ret.Add(newStr);
				it++;
			}
			return ret;
		}

		#endregion

		#region ElapsedTime
		/// <summary>
		/// Releases the block as an AstString, so it relies on the ElapsedTime block starting with
		/// one.
		/// </summary>
		unsafe internal static void adlh(ElapsedTime *a)
		{
			ReleaseAstString((AstString *) a);
		}

		#endregion



		#region ElapsedTime

		internal unsafe static int compareValues(AstString *v1, AstString *v2)
		{
			return CompareAstStrings(v1, v2);
		}

		/// <summary>
		/// Values count as equal when their squared difference is at most 1e-7, that is, when they
		/// differ by about 3.16e-4 or less. For example, 1.0 vs 1.0003 gives 9e-8 and returns 0,
		/// while 1.0 vs 1.001 gives 1e-6 and returns -1. If either value is NaN, every test fails
		/// and 1 is returned.
		/// </summary>
		internal unsafe static int compareValues(double* v1, double* v2)
		{
			double fDiff = *v1 - *v2;

			if (fDiff * fDiff <= 1e-7)
			{
				return (0);
			}
			else if (*v1 < *v2)
			{
				return (-1);
			}
			else
			{
				return (1);
			}
		}

		/// <summary>
		/// Returns -1, 0 or 1 by comparing rather than subtracting, so extreme values cannot
		/// overflow; int.MinValue against 1 gives -1. compareIntValues below works the same way.
		/// </summary>
		internal unsafe static int compareValues(int* v1, int* v2)
		{

            if (*v1 == *v2)
			{
				return 0;
			}
			else
			{
				var d = -1;
				if (*v1 >= *v2)
				{
					d = -d;
				}

				return d;
			}
		}

		internal unsafe static int compareIntValues(int* v1, int* v2)
		{

            if (*v1 == *v2)
			{
				return 0;
			}
			else
			{
				var d = -1;
				if (*v1 >= *v2)
				{
					d = -d;
				}

				return d;
			}
		}


		#endregion

		#region AstCspDBFilterStruct

		unsafe internal static void adlj(AstCspDBFilterStruct * a)
		{
			//-- NA
		}
		#endregion

		#region AstCspDbFilterArray
		unsafe internal static void adln(AstCspDbFilterArray * a,NativeBlob46*** curArray,int numElements)
		{

			if ((*((long *) (curArray))!=0L))
			{
				bakz((byte **) curArray);
			}

		}

		unsafe internal static void adlo(AstCspDbFilterArray * a)
		{
			//-- NA
		}
		#endregion

		#region AstRepositoryCache

		/// <summary>
		/// Same negative-index rule as adjg, applied to the T_ANCHOR_DEFINITION cache.
		/// </summary>
		unsafe internal static void adme(int cacheIdx)
		{
			int idx = cacheIdx;

			if (cacheIdx < 0)
			{
				DsnKind givenDBIndex = GetDsnKind(GetDsnManager());
				idx = (int)GetDsnIndex(GetDsnManager());

				if ((givenDBIndex == DsnKind.AST_REPOS || givenDBIndex == DsnKind.AST_SQLSRV) && (idx < 2))
				{
					return;
				}
			}
			DropTableCache(ASRepositoryProxyMan.eTables.T_ANCHOR_DEFINITION, idx);
		}
		#endregion

		#region AstCtorContainer

		/// <summary>
		/// The integer key sits in the structure's first 4 bytes. admh writes it there from key.
		/// </summary>
		unsafe internal static int admg(StructAnchorsDefinition* structure)
		{
			return *(int*)structure;
		}

		unsafe internal static void admh(int* key, StructAnchorsDefinition* structure)
		{

			*(int*)structure = *(int*)key;
		}


		/// <summary>
		/// Integer-key comparator: returns -1 if either pointer is null, otherwise
		/// compareIntValues.
		/// </summary>
		unsafe internal static int admi(void *x1, void *x2)
		{
			if (x1 != null && x2 != null)
			{
				return compareIntValues((int *)x1, (int *)x2);
			}
			return -1;
		}
		#endregion

		#region StructCspDBFilterStruct

		unsafe internal static void adng(StructCspDBFilterStruct* a)
		{
			//-- NA
		}
		#endregion

		#region AstRepositoryCache

		/// <summary>
		/// Same negative-index rule as adjg, for T_ANCHOR_HOLE_DEFINITION.
		/// </summary>
		unsafe internal static void adog(int cacheIdx)
		{
			int idx = cacheIdx;

			if (cacheIdx < 0)
			{
				DsnKind givenDBIndex = GetDsnKind(GetDsnManager());
				idx = (int)GetDsnIndex(GetDsnManager());

				if ((givenDBIndex == DsnKind.AST_REPOS || givenDBIndex == DsnKind.AST_SQLSRV) && (idx < 2))
				{
					return;
				}
			}
			DropTableCache(ASRepositoryProxyMan.eTables.T_ANCHOR_HOLE_DEFINITION, idx);
		}
		#endregion

		#region AstCtorAnchorHoleContainer

		/// <summary>
		/// Reads the leading int key. The address goes through a long cast, which leaves it
		/// unchanged in a 64-bit process.
		/// </summary>
		unsafe internal static int adoi(StructAnchorsHoleDefinition* structure)
		{
			return *(int *) ((long) (structure));
		}

		unsafe internal static void adoj(int* key, StructAnchorsHoleDefinition* structure)
		{
			*(int *) ((long) (structure)) = *(int*)key;
		}

		unsafe internal static int adok(void *x1, void *x2)
		{
			if (x1 != null && x2 != null)
				{
					return compareIntValues((int *)x1, (int *)x2);
				}
			return -1;
		}
		#endregion

		#region AstCspTransparentHoleArrArr
		/// <summary>
		/// bakz runs only when the pointer stored at curArray is nonzero.
		/// </summary>
		unsafe internal static void adpb(AstCspTransparentHoleArrArr * a,StructAnchorsHoleDefinition** curArray,int numElements)
		{

			if ((*((long *) (curArray))!=0L))
			{
				bakz((byte **) curArray);
			}

		}

		unsafe internal static void adpc(AstCspTransparentHoleArrArr * a)
		{
			//-- NA
		}
		#endregion

		#region AstRepositoryCache

		/// <summary>
		/// Same negative-index rule as adjg, for T_ANCHOR_NAME.
		/// </summary>
		unsafe internal static void adpu(int cacheIdx)
		{
		    var idx = cacheIdx;

			if (cacheIdx < 0)
			{
				DsnKind givenDBIndex = GetDsnKind(GetDsnManager());
				idx = (int)GetDsnIndex(GetDsnManager());

				if ((givenDBIndex == DsnKind.AST_REPOS ||
					 givenDBIndex == DsnKind.AST_SQLSRV) && (idx < 2))
				{
					return;
				}
			}

			DropTableCache(ASRepositoryProxyMan.eTables.T_ANCHOR_NAME, idx);
		}
		#endregion

		#region AstCtorAnchorNameStringContainer

		unsafe internal static int adpw(StructAnchorsName* structure)
		{
			return *(int *) ((long) (structure));
		}

		unsafe internal static void adpx(int* key, StructAnchorsName* structure)
		{
			*(int *) ((long) (structure)) = *(int*)key;
		}
		#endregion

		#region AstCspWhereArray

		unsafe internal static void adqm(AstCspWhereArray * a)
		{
			//-- NA
		}
		#endregion

		#region StructAnchorsOrientationMarshal

		unsafe internal static StructAnchorsOrientationMarshal * adrc(StructAnchorsOrientationMarshal * a,StructAnchorsOrientationMarshal * other)
		{
			return a;
		}

		unsafe internal static StructAnchorsOrientationMarshal * __placement_new(StructAnchorsOrientationMarshal * a,StructAnchorsOrientationMarshal * other)
		{
			return a;
		}
		#endregion

		#region AstRepositoryCache
		/// <summary>
		/// Same negative-index rule as adjg, for T_ANCHOR_ORIENTATION.
		/// </summary>
		unsafe internal static void adri(int cacheIdx)
		{
			int idx = cacheIdx;

			if (cacheIdx < 0)
			{
				DsnKind givenDBIndex = GetDsnKind(GetDsnManager());
				idx = (int)GetDsnIndex(GetDsnManager());

				if ((givenDBIndex == DsnKind.AST_REPOS || givenDBIndex == DsnKind.AST_SQLSRV) && (idx < 2))
				{
					return;
				}
			}
			DropTableCache(ASRepositoryProxyMan.eTables.T_ANCHOR_ORIENTATION, idx);
		}
		#endregion

		#region AstCtorAnchorOrientationStringContainer

		unsafe internal static int adrn(StructAnchorsOrientation* structure)
		{
			return *(int *) ((long) (structure));
		}

		unsafe internal static void adro(int* key, StructAnchorsOrientation* structure)
		{
			*(int *) ((long) (structure)) = *(int*)key;
		}


		/// <summary>
		/// Same null rule as admi: -1 unless both pointers are set.
		/// </summary>
		unsafe internal static int adrp(void *x1, void *x2)
		{
			if (x1 != null && x2 != null)
			{
				return compareIntValues((int *)x1, (int *)x2);
			}
			return -1;
		}
		#endregion

		#region AstCspAnchorsOrientationArray

		/// <summary>
		/// adrw, adrx and adry ignore their arguments and always return 0. In the next group, adsc,
		/// adsd and adse always return 1 and adsh returns 0.
		/// </summary>
		unsafe internal static int adrw(Record16Slot04 * a,RowBuffer * row,StructAnchorsOrientation * result)
		{
			return 0;
		}



		unsafe internal static int adrx(Record16Slot04 * a, int idx, RowBuffer * row )
		{
			return 0;
		}


		unsafe internal static int adry(Record16Slot04 * a,ColumnSet * columns)
		{
			return 0;
		}
		#endregion

		#region AstCtorArrayAnchorOrientationContainer

		unsafe internal static int adsc(SizedBlock1102 * a)
		{
			return 1;
		}

		unsafe internal static int adsd(SizedBlock1102 * a, int idx)
		{
			return 1;
		}

		unsafe internal static int adse(SizedBlock1102 * a,int idx)
		{
			return 1;
		}

		unsafe internal static int adsh(SizedBlock1102 * a,StructAnchorsOrientation * el)
		{
			return 0;
		}
		#endregion

		#region AstRepositoryCache

		/// <summary>
		/// Same negative-index rule as adjg, for T_ANCHOR_STANDARD.
		/// </summary>
		unsafe internal static void adtl(int cacheIdx)
		{
			int idx = cacheIdx;

			if (cacheIdx < 0)
			{
				DsnKind givenDBIndex = GetDsnKind(GetDsnManager());
				idx = (int)GetDsnIndex(GetDsnManager());

				if ((givenDBIndex == DsnKind.AST_REPOS || givenDBIndex == DsnKind.AST_SQLSRV) && (idx < 2))
				{
					return;
				}
			}
			DropTableCache(ASRepositoryProxyMan.eTables.T_ANCHOR_STANDARD, idx);
		}
		#endregion

		#region AstCtorAnchorStandardStringContainer

		/// <summary>
		/// The structure is treated as starting with its AstString key, and bala is applied to that
		/// key and the given one.
		/// </summary>
		unsafe internal static void adto(AstString* key, StructAnchorsStandard* structure)
		{
			bala((AstString*)structure, key);
		}

		/// <summary>
		/// String-key comparator: -1 on any null pointer, otherwise compareValues on the AstString
		/// keys.
		/// </summary>
		unsafe internal static int adtp(void *x1, void *x2)
		{
			if (x1 != null && x2 != null)
			{
				return compareValues((AstString*)x1, (AstString*)x2);
			}
			return -1;
		}
		#endregion

		#region AstCspAnchorsStandardArray

		unsafe internal static void aduq(AstCspAnchorsStandardArray * a)
		{
			//-- NA
		}
		#endregion

		#region StructAnlagenteilKategorieMarshal

		unsafe internal static StructAnlagenteilKategorieMarshal * adux(StructAnlagenteilKategorieMarshal * a,StructAnlagenteilKategorieMarshal * other)
		{
			return a;
		}

		unsafe internal static StructAnlagenteilKategorieMarshal * __placement_new(StructAnlagenteilKategorieMarshal * a, StructAnlagenteilKategorieMarshal * other)
		{
			return a;
		}
		#endregion

		#region StructAnlagenteilMarshal

		unsafe internal static StructAnlagenteilMarshal * aduy(StructAnlagenteilMarshal * a,StructAnlagenteilMarshal * other)
		{
			return a;
		}

		unsafe internal static StructAnlagenteilMarshal * __placement_new(StructAnlagenteilMarshal * a, StructAnlagenteilMarshal * other)
		{
			return a;
		}
		#endregion

		#region StructAnnotationTypeContentsMarshal

		unsafe internal static StructAnnotationTypeContentsMarshal* advh(StructAnnotationTypeContentsMarshal* a,StructAnnotationTypeContentsMarshal* other)
		{
			return a;
		}

		unsafe internal static StructAnnotationTypeContentsMarshal * __placement_new(StructAnnotationTypeContentsMarshal * a, StructAnnotationTypeContentsMarshal * other)
		{
			return a;
		}
		#endregion

		#region AstRepositoryCache

		/// <summary>
		/// Same negative-index rule as adjg, for T_ANNOTATION_TYPE_CONTENTS.
		/// </summary>
		unsafe internal static void advn(int cacheIdx)
		{
			int idx = cacheIdx;

			if (cacheIdx < 0)
			{
				DsnKind givenDBIndex = GetDsnKind(GetDsnManager());
				idx = (int)GetDsnIndex(GetDsnManager());

				if ((givenDBIndex == DsnKind.AST_REPOS || givenDBIndex == DsnKind.AST_SQLSRV) && (idx < 2))
				{
					return;
				}
			}
			DropTableCache(ASRepositoryProxyMan.eTables.T_ANNOTATION_TYPE_CONTENTS, idx);
		}
		#endregion

		#region AstCtorAnnotTYpeContentsStringContainerContainer

		/// <summary>
		/// Reads the int key stored at the start of the structure. advt writes it the same way.
		/// </summary>
		unsafe internal static int advs(StructAnnotationTypeContents* structure)
		{
			return *(int*) ((long) (structure));
		}

		unsafe internal static void advt(int* key, StructAnnotationTypeContents* structure)
		{
			*(int *) ((long) (structure)) = *(int*)key;
		}


		unsafe internal static int advu(void *x1, void *x2)
		{
			if (x1 != null && x2 != null)
			{
				return compareIntValues((int *)x1, (int *)x2);
			}
			return -1;
		}
		#endregion

		#region AstCspAnnotTYpeContentsArray

		/// <summary>
		/// adwb, adwc and adwd ignore their arguments and always return 0.
		/// </summary>
		unsafe internal static int adwb(Record16Slot06 * a, RowBuffer * row, StructAnnotationTypeContents * result)
		{
			return 0;
		}



		unsafe internal static int adwc(Record16Slot06 * a, int idx, RowBuffer * row)
		{
			return 0;
		}


		unsafe internal static int adwd(Record16Slot06 * a,ColumnSet * columns)
		{
			return 0;
		}
		#endregion
	}
