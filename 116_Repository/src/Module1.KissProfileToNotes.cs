/*
 * Gives each of a set of repository tables, from KISS profile conversion to notes, a cache-refresh
 * entry point plus helpers that read, write and compare its key and answer row, column and
 * validity queries. Each Refresh...Cache method settles on a cache index, either the caller's or
 * one read from the data-source manager, and hands it with its table id to RefreshTableCache. It
 * skips that call for SQLite or XML sources whose derived index is below 2. Integer-keyed tables
 * keep the key in the first four bytes of their structure, while string-keyed tables keep an
 * AstString there and set it through AssignString. Comparers take untyped pointers and yield -1
 * when either is null. The Copy, Has, Read...Row, Write...Row, Get...Columns, IsValid and Release
 * helpers return fixed values or do nothing, whatever their arguments.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;
using ASDataObjects;

internal partial class Module1
{
    /// <summary>
    /// String-keyed Write...Key methods call this overload, passing the structure's own address
    /// reinterpreted as an AstString as the target and dropping the pointer it returns.
    /// </summary>
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal unsafe static partial AstString* AssignString(AstString* target, AstString* source);

    /// <summary>
    /// Differs from the overload above only in taking the source as a char pointer.
    /// </summary>
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal unsafe static partial AstString* AssignString(AstString* target, char* source);

    /// <summary>
    /// Takes the table id and either the caller's cache index or the one derived from the data
    /// source. Every Refresh...Cache method in this class ends here.
    /// </summary>
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static partial void RefreshTableCache(ASRepositoryProxyMan.eTables table, int cacheIdx);

    /// <summary>
    /// Returns 1 for any block and any idx, so a caller testing this result sees the row-count
    /// check pass; neither argument is read.
    /// </summary>
    internal unsafe static int HasRowCount(NativeBlock0062* block, int idx)
    {
        return 1;
    }

    /// <summary>
    /// Returns 0 whatever the block or element; neither pointer is dereferenced, so null arguments
    /// are accepted.
    /// </summary>
    internal unsafe static int IsRowValid(NativeBlock0062* block, StructKISS_Material_Conversion* el)
    {
        return 0;
    }

    /// <summary>
    /// Returns target exactly as passed and never reads source, so the memory behind target keeps
    /// its prior contents and a null target comes back as null.
    /// </summary>
    internal unsafe static StructKISS_Profile_ConversionMarshal* CopyProfileConversionMarshal(StructKISS_Profile_ConversionMarshal* target, StructKISS_Profile_ConversionMarshal* source)
    {
        return target;
    }

    /// <summary>
    /// Same body as CopyProfileConversionMarshal: target is handed back untouched and source is
    /// ignored.
    /// </summary>
    internal unsafe static StructKISS_Profile_ConversionMarshal* CopyProfileConversionMarshalAlt(StructKISS_Profile_ConversionMarshal* target, StructKISS_Profile_ConversionMarshal* source)
    {
        return target;
    }

    /// <summary>
    /// Works out which cache slot of KISS_PROFILE_CONVERSION_TABLE_ID to refresh and forwards to
    /// RefreshTableCache, unless the negative-index path decides there is nothing to refresh.
    /// </summary>
    internal unsafe static void RefreshKissProfileConversionCache(int cacheIdx)
    {
        var index = cacheIdx;
        // Any cacheIdx of zero or more, including 0 and 1, skips the data-source lookup and
        // reaches RefreshTableCache unchanged, whatever kind of source is active.
        if (cacheIdx < 0)
        {
            // The data-source kind and the index both come from the same GetDsnManager() result. They are
            // read before the early return so that both parts of the condition below refer to one
            // source.
            var dsnKind = GetDsnKind(GetDsnManager());
            index = (int)GetDsnIndex(GetDsnManager());
            // Both conditions must hold to skip: kind SQLite with derived index 1 returns here
            // with no refresh, SQLite with index 3 continues and refreshes slot 3, and any other
            // kind refreshes even at index 0.
            if ((dsnKind == AstDSNDefinitions.DsnKind.SQLite || dsnKind == AstDSNDefinitions.DsnKind.XML) && index < 2)
            {
                return;
            };
        };
        // Reached either with the caller's non-negative cacheIdx or with the derived index when
        // the skip test failed.
        RefreshTableCache(ASRepositoryProxyMan.eTables.KISS_PROFILE_CONVERSION_TABLE_ID, index);
    }

    /// <summary>
    /// Reinterprets the structure's address as an int pointer and returns the first four bytes, so
    /// the integer key must be the leading field; structure must be non-null because it is
    /// dereferenced directly.
    /// </summary>
    internal unsafe static int ReadIntKey(StructKISS_Profile_Conversion* structure)
    {
        return *(int*)structure;
    }

    /// <summary>
    /// Mirror of ReadIntKey: copies the int at key into the structure's first four bytes and leaves
    /// the remaining fields as they were; both pointers must be non-null.
    /// </summary>
    internal unsafe static void WriteIntKey(int* key, StructKISS_Profile_Conversion* structure)
    {
        *(int*)structure = *key;
    }

    /// <summary>
    /// Orders two keys given as untyped pointers by handing them to berl as int pointers and
    /// returning its result unchanged.
    /// </summary>
    internal unsafe static int CompareIntKeys(void* x1, void* x2)
    {
        // A null on either side, or on both, gives -1, so the result does not depend on which
        // argument was null and two nulls do not compare equal.
        if (x1 != null && x2 != null)
        {
            // Each pointer is read as an int pointer, so it must address an int key, for example
            // the leading field of a StructKISS_Profile_Conversion.
            return berl((int*)x1, (int*)x2);
        };
        return -1;
    }

    /// <summary>
    /// Returns 0 without reading row or filling result, so whatever result pointed to before the
    /// call is left as it was.
    /// </summary>
    internal unsafe static int ReadProfileConversionRow(NativeOxbow* block, RowBuffer* row, StructKISS_Profile_Conversion* result)
    {
        return 0;
    }

    /// <summary>
    /// Returns 0 for any idx; row is not read and nothing is written to the block.
    /// </summary>
    internal unsafe static int WriteProfileConversionRow(NativeOxbow* block, int idx, RowBuffer* row)
    {
        return 0;
    }

    /// <summary>
    /// Returns 0 and leaves columns untouched.
    /// </summary>
    internal unsafe static int GetProfileConversionColumns(NativeOxbow* block, ColumnSet* columns)
    {
        return 0;
    }

    /// <summary>
    /// Reports 1 for any block, null included, since the argument is never read.
    /// </summary>
    internal unsafe static int HasProfileConversionRowCount(NativeBlock0073* block)
    {
        return 1;
    }

    /// <summary>
    /// Returns 1 for every idx, including negative or out-of-range values; the block is not
    /// consulted.
    /// </summary>
    internal unsafe static int HasProfileConversionIndex(NativeBlock0073* block, int idx)
    {
        return 1;
    }

    /// <summary>
    /// Same result as HasProfileConversionIndex: 1 for any block and idx.
    /// </summary>
    internal unsafe static int HasProfileConversionIndexAlt(NativeBlock0073* block, int idx)
    {
        return 1;
    }

    /// <summary>
    /// Gives 0 for every element; neither pointer is read.
    /// </summary>
    internal unsafe static int IsProfileConversionElementValid(NativeBlock0073* block, StructKISS_Profile_Conversion* el)
    {
        return 0;
    }

    /// <summary>
    /// Returns target unchanged; no field of source is copied into it.
    /// </summary>
    internal unsafe static StructLanguageDependet_StringsMarshal* CopyStringsMarshal(StructLanguageDependet_StringsMarshal* target, StructLanguageDependet_StringsMarshal* source)
    {
        return target;
    }

    /// <summary>
    /// Identical to CopyStringsMarshal: target is returned as given.
    /// </summary>
    internal unsafe static StructLanguageDependet_StringsMarshal* CopyStringsMarshalAlt(StructLanguageDependet_StringsMarshal* target, StructLanguageDependet_StringsMarshal* source)
    {
        return target;
    }

    /// <summary>
    /// Chooses the cache slot for LANGUAGE_DEPENDET_STRINGS_TABLE_ID and forwards to
    /// RefreshTableCache unless the SQLite or XML skip applies.
    /// </summary>
    internal unsafe static void RefreshLanguageDependentStringsCache(int cacheIdx)
    {
        // Same rule as the other Refresh...Cache methods: a negative cacheIdx derives the index
        // from the data source; otherwise the value is used as given.
        var index = cacheIdx;
        if (cacheIdx < 0)
        {
            var dsnKind = GetDsnKind(GetDsnManager());
            index = (int)GetDsnIndex(GetDsnManager());
            // With cacheIdx -1 and an XML source at derived index 0 the method returns here; at
            // derived index 2 the same source goes on to refresh slot 2.
            if ((dsnKind == AstDSNDefinitions.DsnKind.SQLite || dsnKind == AstDSNDefinitions.DsnKind.XML) && index < 2)
            {
                return;
            };
        };
        RefreshTableCache(ASRepositoryProxyMan.eTables.LANGUAGE_DEPENDET_STRINGS_TABLE_ID, index);
    }

    /// <summary>
    /// Casts the structure's address to an AstString pointer and assigns key into it, so the string
    /// key must be the first field of StructLanguageDependent_Strings; the pointer AssignString
    /// returns is discarded.
    /// </summary>
    internal unsafe static void WriteStringKey(AstString* key, StructLanguageDependent_Strings* structure)
    {
        AssignString((AstString*)structure, key);
    }

    /// <summary>
    /// String-key comparer: both pointers are read as AstString pointers and compareValues decides
    /// the order, with its result passed back as is.
    /// </summary>
    internal unsafe static int CompareStringKeys(void* x1, void* x2)
    {
        // Either argument null yields -1, matching the integer-key comparers.
        if (x1 != null && x2 != null)
        {
            return compareValues((AstString*)x1, (AstString*)x2);
        };
        return -1;
    }

    /// <summary>
    /// Returns 0; result is not written and row is not read.
    /// </summary>
    internal unsafe static int ReadStringsRow(NativeParapet* block, RowBuffer* row, StructLanguageDependent_Strings* result)
    {
        return 0;
    }

    /// <summary>
    /// Returns 0 for any idx without touching the block or row.
    /// </summary>
    internal unsafe static int WriteStringsRow(NativeParapet* block, int idx, RowBuffer* row)
    {
        return 0;
    }

    /// <summary>
    /// Returns 0 and adds nothing to columns.
    /// </summary>
    internal unsafe static int GetStringsColumns(NativeParapet* block, ColumnSet* columns)
    {
        return 0;
    }

    /// <summary>
    /// Returns 1 for any block.
    /// </summary>
    internal unsafe static int HasStringsRowCount(NativeBlock0082* block)
    {
        return 1;
    }

    /// <summary>
    /// Returns 1 for any idx, whatever its range.
    /// </summary>
    internal unsafe static int HasStringsIndex(NativeBlock0082* block, int idx)
    {
        return 1;
    }

    /// <summary>
    /// Same as HasStringsIndex: 1 for every block and idx.
    /// </summary>
    internal unsafe static int HasStringsIndexAlt(NativeBlock0082* block, int idx)
    {
        return 1;
    }

    /// <summary>
    /// Returns 0 for any element.
    /// </summary>
    internal unsafe static int IsStringsElementValid(NativeBlock0082* block, StructLanguageDependent_Strings* el)
    {
        return 0;
    }

    /// <summary>
    /// Hands back target as passed; source is not read.
    /// </summary>
    internal unsafe static StructLinetypesMarshal* CopyLinetypesMarshal(StructLinetypesMarshal* target, StructLinetypesMarshal* source)
    {
        return target;
    }

    /// <summary>
    /// Same body as CopyLinetypesMarshal.
    /// </summary>
    internal unsafe static StructLinetypesMarshal* CopyLinetypesMarshalAlt(StructLinetypesMarshal* target, StructLinetypesMarshal* source)
    {
        return target;
    }

    /// <summary>
    /// Refreshes the cache slot of LINE_TYPES_TABLE_ID: a non-negative cacheIdx is used directly, a
    /// negative one is replaced by the data-source index, and SQLite or XML sources below index 2
    /// are skipped.
    /// </summary>
    internal unsafe static void RefreshLinetypesCache(int cacheIdx)
    {
        var index = cacheIdx;
        if (cacheIdx < 0)
        {
            var dsnKind = GetDsnKind(GetDsnManager());
            index = (int)GetDsnIndex(GetDsnManager());
            if ((dsnKind == AstDSNDefinitions.DsnKind.SQLite || dsnKind == AstDSNDefinitions.DsnKind.XML) && index < 2)
            {
                return;
            };
        };
        RefreshTableCache(ASRepositoryProxyMan.eTables.LINE_TYPES_TABLE_ID, index);
    }

    /// <summary>
    /// Returns the first int of the structure, which holds the line-type key; structure must be
    /// non-null.
    /// </summary>
    internal unsafe static int ReadLinetypesKey(StructLinetypes* structure)
    {
        return *(int*)structure;
    }

    /// <summary>
    /// Writes into a StructLinetypes, not a conversion structure: the int at key replaces the
    /// structure's first four bytes.
    /// </summary>
    internal unsafe static void WriteConversionKey(int* key, StructLinetypes* structure)
    {
        *(int*)structure = *key;
    }

    /// <summary>
    /// Compares two line-type keys through berl; returns -1 as soon as either pointer is null.
    /// </summary>
    internal unsafe static int CompareLinetypesKeys(void* x1, void* x2)
    {
        if (x1 != null && x2 != null)
        {
            return berl((int*)x1, (int*)x2);
        };
        return -1;
    }

    /// <summary>
    /// Returns 0; result keeps its previous contents.
    /// </summary>
    internal unsafe static int ReadLinetypesRow(NativeRafter* block, RowBuffer* row, StructLinetypes* result)
    {
        return 0;
    }

    /// <summary>
    /// Returns 0 for any idx; nothing is stored.
    /// </summary>
    internal unsafe static int WriteLinetypesRow(NativeRafter* block, int idx, RowBuffer* row)
    {
        return 0;
    }

    /// <summary>
    /// Returns 0; columns is not filled.
    /// </summary>
    internal unsafe static int GetLinetypesColumns(NativeRafter* block, ColumnSet* columns)
    {
        return 0;
    }

    /// <summary>
    /// Returns 1 regardless of the block.
    /// </summary>
    internal unsafe static int HasLinetypesRowCount(NativeBlock0092* block)
    {
        return 1;
    }

    /// <summary>
    /// Returns 1 for every idx; the Alt variant below returns the same.
    /// </summary>
    internal unsafe static int HasLinetypesIndex(NativeBlock0092* block, int idx)
    {
        return 1;
    }

    internal unsafe static int HasLinetypesIndexAlt(NativeBlock0092* block, int idx)
    {
        return 1;
    }

    /// <summary>
    /// Returns 0 for every element, null included.
    /// </summary>
    internal unsafe static int IsLinetypesElementValid(NativeBlock0092* block, StructLinetypes* el)
    {
        return 0;
    }

    /// <summary>
    /// Returns target unchanged and ignores source; the Alt variant below has the same body.
    /// </summary>
    internal unsafe static StructMapInternToExternMarshal* CopyInternToExternMarshal(StructMapInternToExternMarshal* target, StructMapInternToExternMarshal* source)
    {
        return target;
    }

    internal unsafe static StructMapInternToExternMarshal* CopyInternToExternMarshalAlt(StructMapInternToExternMarshal* target, StructMapInternToExternMarshal* source)
    {
        return target;
    }

    /// <summary>
    /// Same index rule as the other refresh methods, applied to MAP_INTERN_TO_EXTERN_TABLE_ID: for
    /// example cacheIdx 4 refreshes slot 4 directly, without asking the data-source manager
    /// anything.
    /// </summary>
    internal unsafe static void RefreshMapInternToExternCache(int cacheIdx)
    {
        var index = cacheIdx;
        if (cacheIdx < 0)
        {
            var dsnKind = GetDsnKind(GetDsnManager());
            index = (int)GetDsnIndex(GetDsnManager());
            if ((dsnKind == AstDSNDefinitions.DsnKind.SQLite || dsnKind == AstDSNDefinitions.DsnKind.XML) && index < 2)
            {
                return;
            };
        };
        RefreshTableCache(ASRepositoryProxyMan.eTables.MAP_INTERN_TO_EXTERN_TABLE_ID, index);
    }

    /// <summary>
    /// The leading int of StructMapInternToExtern is the key; it is returned by value, so later
    /// writes to the structure do not change the returned number.
    /// </summary>
    internal unsafe static int ReadInternToExternKey(StructMapInternToExtern* structure)
    {
        return *(int*)structure;
    }

    /// <summary>
    /// Stores *key as the leading int of the structure; the key pointer must be valid.
    /// </summary>
    internal unsafe static void WriteInternToExternKey(int* key, StructMapInternToExtern* structure)
    {
        *(int*)structure = *key;
    }

    /// <summary>
    /// Integer comparison through berl, with -1 for a null on either side.
    /// </summary>
    internal unsafe static int CompareInternToExternKeys(void* x1, void* x2)
    {
        if (x1 != null && x2 != null)
        {
            return berl((int*)x1, (int*)x2);
        };
        return -1;
    }

    /// <summary>
    /// Returns 0; neither row nor result is touched.
    /// </summary>
    internal unsafe static int ReadInternToExternRow(SizedBlock001* block, RowBuffer* row, StructMapInternToExtern* result)
    {
        return 0;
    }

    /// <summary>
    /// Returns 0 for any idx.
    /// </summary>
    internal unsafe static int WriteInternToExternRow(SizedBlock001* block, int idx, RowBuffer* row)
    {
        return 0;
    }

    /// <summary>
    /// Returns 0 with columns left as passed.
    /// </summary>
    internal unsafe static int GetInternToExternColumns(SizedBlock001* block, ColumnSet* columns)
    {
        return 0;
    }

    /// <summary>
    /// Returns 1 for any block.
    /// </summary>
    internal unsafe static int HasInternToExternRowCount(NativeBlock0102* block)
    {
        return 1;
    }

    /// <summary>
    /// Returns 1 for any idx; the Alt variant matches.
    /// </summary>
    internal unsafe static int HasInternToExternIndex(NativeBlock0102* block, int idx)
    {
        return 1;
    }

    internal unsafe static int HasInternToExternIndexAlt(NativeBlock0102* block, int idx)
    {
        return 1;
    }

    /// <summary>
    /// Returns 0 for any element.
    /// </summary>
    internal unsafe static int IsInternToExternElementValid(NativeBlock0102* block, StructMapInternToExtern* el)
    {
        return 0;
    }

    /// <summary>
    /// Both copy variants return target as given, leaving it unchanged.
    /// </summary>
    internal unsafe static StructMaterialClassMarshal* CopyMaterialClassMarshal(StructMaterialClassMarshal* target, StructMaterialClassMarshal* source)
    {
        return target;
    }

    internal unsafe static StructMaterialClassMarshal* CopyMaterialClassMarshalAlt(StructMaterialClassMarshal* target, StructMaterialClassMarshal* source)
    {
        return target;
    }

    /// <summary>
    /// Refreshes MATERIAL_CLASS_TABLE_ID. This table has no key accessors or comparer alongside it,
    /// only row and column helpers.
    /// </summary>
    internal unsafe static void RefreshMaterialClassCache(int cacheIdx)
    {
        var index = cacheIdx;
        if (cacheIdx < 0)
        {
            var dsnKind = GetDsnKind(GetDsnManager());
            index = (int)GetDsnIndex(GetDsnManager());
            if ((dsnKind == AstDSNDefinitions.DsnKind.SQLite || dsnKind == AstDSNDefinitions.DsnKind.XML) && index < 2)
            {
                return;
            };
        };
        RefreshTableCache(ASRepositoryProxyMan.eTables.MATERIAL_CLASS_TABLE_ID, index);
    }

    /// <summary>
    /// Returns 0 and leaves result unfilled.
    /// </summary>
    internal unsafe static int ReadMaterialClassRow(SizedBlock003* block, RowBuffer* row, StructMaterialClass* result)
    {
        return 0;
    }

    /// <summary>
    /// Returns 0 for any idx without writing.
    /// </summary>
    internal unsafe static int WriteMaterialClassRow(SizedBlock003* block, int idx, RowBuffer* row)
    {
        return 0;
    }

    /// <summary>
    /// Returns 0; columns untouched.
    /// </summary>
    internal unsafe static int GetMaterialClassColumns(SizedBlock003* block, ColumnSet* columns)
    {
        return 0;
    }

    /// <summary>
    /// Returns 1 for any block; the index and Alt checks below behave the same for any idx.
    /// </summary>
    internal unsafe static int HasMaterialClassRowCount(NativeBlock0122* block)
    {
        return 1;
    }

    internal unsafe static int HasMaterialClassIndex(NativeBlock0122* block, int idx)
    {
        return 1;
    }

    internal unsafe static int HasMaterialClassIndexAlt(NativeBlock0122* block, int idx)
    {
        return 1;
    }

    /// <summary>
    /// Returns 0 for each element.
    /// </summary>
    internal unsafe static int IsMaterialClassElementValid(NativeBlock0122* block, StructMaterialClass* el)
    {
        return 0;
    }

    /// <summary>
    /// Refreshes MATERIAL_CONNECTOR_TABLE_ID; a SQLite source with derived index 0 or 1 returns
    /// before RefreshTableCache is called.
    /// </summary>
    internal unsafe static void RefreshMaterialConnectorCache(int cacheIdx)
    {
        var index = cacheIdx;
        if (cacheIdx < 0)
        {
            var dsnKind = GetDsnKind(GetDsnManager());
            index = (int)GetDsnIndex(GetDsnManager());
            if ((dsnKind == AstDSNDefinitions.DsnKind.SQLite || dsnKind == AstDSNDefinitions.DsnKind.XML) && index < 2)
            {
                return;
            };
        };
        RefreshTableCache(ASRepositoryProxyMan.eTables.MATERIAL_CONNECTOR_TABLE_ID, index);
    }

    /// <summary>
    /// Places the string key at offset zero: AssignString receives the structure's address as the
    /// target AstString.
    /// </summary>
    internal unsafe static void WriteMaterialConnectorKey(AstString* key, StructMaterialConnector* structure)
    {
        AssignString((AstString*)structure, key);
    }

    /// <summary>
    /// Orders connector keys by compareValues over AstString pointers; -1 for any null argument.
    /// </summary>
    internal unsafe static int CompareMaterialConnectorKeys(void* x1, void* x2)
    {
        if (x1 != null && x2 != null)
        {
            return compareValues((AstString*)x1, (AstString*)x2);
        };
        return -1;
    }

    /// <summary>
    /// Returns target unchanged, here and in the Alt variant.
    /// </summary>
    internal unsafe static StructMaterialConversionMarshal* CopyMaterialConversionMarshal(StructMaterialConversionMarshal* target, StructMaterialConversionMarshal* source)
    {
        return target;
    }

    internal unsafe static StructMaterialConversionMarshal* CopyMaterialConversionMarshalAlt(StructMaterialConversionMarshal* target, StructMaterialConversionMarshal* source)
    {
        return target;
    }

    /// <summary>
    /// Refreshes MATERIAL_CONVERSION_TABLE_ID under the shared rule: a negative cacheIdx means
    /// derive, and derived values 0 and 1 are skipped for SQLite and XML.
    /// </summary>
    internal unsafe static void RefreshMaterialConversionCache(int cacheIdx)
    {
        var index = cacheIdx;
        if (cacheIdx < 0)
        {
            var dsnKind = GetDsnKind(GetDsnManager());
            index = (int)GetDsnIndex(GetDsnManager());
            if ((dsnKind == AstDSNDefinitions.DsnKind.SQLite || dsnKind == AstDSNDefinitions.DsnKind.XML) && index < 2)
            {
                return;
            };
        };
        RefreshTableCache(ASRepositoryProxyMan.eTables.MATERIAL_CONVERSION_TABLE_ID, index);
    }

    /// <summary>
    /// The key is the first int of StructMaterialConversion.
    /// </summary>
    internal unsafe static int ReadMaterialConversionKey(StructMaterialConversion* structure)
    {
        return *(int*)structure;
    }

    /// <summary>
    /// Overwrites that leading int with *key.
    /// </summary>
    internal unsafe static void WriteMaterialConversionKey(int* key, StructMaterialConversion* structure)
    {
        *(int*)structure = *key;
    }

    /// <summary>
    /// berl decides the order when both pointers are set; otherwise -1.
    /// </summary>
    internal unsafe static int CompareMaterialConversionKeys(void* x1, void* x2)
    {
        if (x1 != null && x2 != null)
        {
            return berl((int*)x1, (int*)x2);
        };
        return -1;
    }

    /// <summary>
    /// Returns 0 without filling result.
    /// </summary>
    internal unsafe static int ReadMaterialConversionRow(SizedBlock005* block, RowBuffer* row, StructMaterialConversion* result)
    {
        return 0;
    }

    /// <summary>
    /// Returns 0 for any idx.
    /// </summary>
    internal unsafe static int WriteMaterialConversionRow(SizedBlock005* block, int idx, RowBuffer* row)
    {
        return 0;
    }

    /// <summary>
    /// Returns 0; no columns are reported.
    /// </summary>
    internal unsafe static int GetMaterialConversionColumns(SizedBlock005* block, ColumnSet* columns)
    {
        return 0;
    }

    /// <summary>
    /// Returns 1 for any block; the two index checks below return 1 for any idx.
    /// </summary>
    internal unsafe static int HasMaterialConversionRowCount(NativeBlock0142* block)
    {
        return 1;
    }

    internal unsafe static int HasMaterialConversionIndex(NativeBlock0142* block, int idx)
    {
        return 1;
    }

    internal unsafe static int HasMaterialConversionIndexAlt(NativeBlock0142* block, int idx)
    {
        return 1;
    }

    /// <summary>
    /// Returns 0 for any element.
    /// </summary>
    internal unsafe static int IsMaterialConversionElementValid(NativeBlock0142* block, StructMaterialConversion* el)
    {
        return 0;
    }

    /// <summary>
    /// Refreshes MATERIAL_GROUPS_TABLE_ID. Example: cacheIdx -5 with a source that is neither
    /// SQLite nor XML and derived index 0 still refreshes slot 0, because the skip applies only to
    /// those two kinds.
    /// </summary>
    internal unsafe static void RefreshMaterialGroupsCache(int cacheIdx)
    {
        var index = cacheIdx;
        if (cacheIdx < 0)
        {
            var dsnKind = GetDsnKind(GetDsnManager());
            index = (int)GetDsnIndex(GetDsnManager());
            if ((dsnKind == AstDSNDefinitions.DsnKind.SQLite || dsnKind == AstDSNDefinitions.DsnKind.XML) && index < 2)
            {
                return;
            };
        };
        RefreshTableCache(ASRepositoryProxyMan.eTables.MATERIAL_GROUPS_TABLE_ID, index);
    }

    /// <summary>
    /// Reads the group key from the structure's first four bytes.
    /// </summary>
    internal unsafe static int ReadMaterialGroupsKey(StructMaterialGroups* structure)
    {
        return *(int*)structure;
    }

    /// <summary>
    /// Writes *key over those same four bytes.
    /// </summary>
    internal unsafe static void WriteMaterialGroupsKey(int* key, StructMaterialGroups* structure)
    {
        *(int*)structure = *key;
    }

    /// <summary>
    /// Integer comparison of group keys; null on either side gives -1.
    /// </summary>
    internal unsafe static int CompareMaterialGroupsKeys(void* x1, void* x2)
    {
        if (x1 != null && x2 != null)
        {
            return berl((int*)x1, (int*)x2);
        };
        return -1;
    }

    /// <summary>
    /// Returns 0; result untouched.
    /// </summary>
    internal unsafe static int ReadMaterialGroupsRow(SizedBlock006* block, RowBuffer* row, StructMaterialGroups* result)
    {
        return 0;
    }

    internal unsafe static int WriteMaterialGroupsRow(SizedBlock006* block, int idx, RowBuffer* row)
    {
        return 0;
    }

    internal unsafe static int GetMaterialGroupsColumns(SizedBlock006* block, ColumnSet* columns)
    {
        return 0;
    }

    /// <summary>
    /// Returns 1, whatever block is passed.
    /// </summary>
    internal unsafe static int HasMaterialGroupsRowCount(NativeBlock0152* block)
    {
        return 1;
    }

    internal unsafe static int HasMaterialGroupsIndex(NativeBlock0152* block, int idx)
    {
        return 1;
    }

    internal unsafe static int HasMaterialGroupsIndexAlt(NativeBlock0152* block, int idx)
    {
        return 1;
    }

    /// <summary>
    /// Returns 0 for each element.
    /// </summary>
    internal unsafe static int IsMaterialGroupsElementValid(NativeBlock0152* block, StructMaterialGroups* el)
    {
        return 0;
    }

    /// <summary>
    /// Refreshes MATERIAL_GROUPS_CLASSES_TABLE_ID; no key or row helpers accompany this table.
    /// </summary>
    internal unsafe static void RefreshMaterialGroupsClassesCache(int cacheIdx)
    {
        var index = cacheIdx;
        if (cacheIdx < 0)
        {
            var dsnKind = GetDsnKind(GetDsnManager());
            index = (int)GetDsnIndex(GetDsnManager());
            if ((dsnKind == AstDSNDefinitions.DsnKind.SQLite || dsnKind == AstDSNDefinitions.DsnKind.XML) && index < 2)
            {
                return;
            };
        };
        RefreshTableCache(ASRepositoryProxyMan.eTables.MATERIAL_GROUPS_CLASSES_TABLE_ID, index);
    }

    /// <summary>
    /// The body is empty: the handle is neither read nor released, so calling this has no effect.
    /// </summary>
    internal unsafe static void ReleaseObjectTypeHandle(auv* handle)
    {
    }

    /// <summary>
    /// Both variants return target as passed without copying from source.
    /// </summary>
    internal unsafe static StructObject_TypeMarshal* CopyObjectTypeMarshal(StructObject_TypeMarshal* target, StructObject_TypeMarshal* source)
    {
        return target;
    }

    internal unsafe static StructObject_TypeMarshal* CopyObjectTypeMarshalAlt(StructObject_TypeMarshal* target, StructObject_TypeMarshal* source)
    {
        return target;
    }

    /// <summary>
    /// Refreshes OBJECT_TYPE_TABLE_ID under the shared rule.
    /// </summary>
    internal unsafe static void RefreshObjectTypeCache(int cacheIdx)
    {
        var index = cacheIdx;
        if (cacheIdx < 0)
        {
            var dsnKind = GetDsnKind(GetDsnManager());
            index = (int)GetDsnIndex(GetDsnManager());
            if ((dsnKind == AstDSNDefinitions.DsnKind.SQLite || dsnKind == AstDSNDefinitions.DsnKind.XML) && index < 2)
            {
                return;
            };
        };
        RefreshTableCache(ASRepositoryProxyMan.eTables.OBJECT_TYPE_TABLE_ID, index);
    }

    /// <summary>
    /// The object-type key is the leading int of the structure.
    /// </summary>
    internal unsafe static int ReadObjectTypeKey(StructObject_Type* structure)
    {
        return *(int*)structure;
    }

    /// <summary>
    /// Replaces that leading int with *key.
    /// </summary>
    internal unsafe static void WriteObjectTypeKey(int* key, StructObject_Type* structure)
    {
        *(int*)structure = *key;
    }

    /// <summary>
    /// berl orders the keys; -1 if either pointer is null.
    /// </summary>
    internal unsafe static int CompareObjectTypeKeys(void* x1, void* x2)
    {
        if (x1 != null && x2 != null)
        {
            return berl((int*)x1, (int*)x2);
        };
        return -1;
    }

    /// <summary>
    /// Returns 0; nothing is read from row.
    /// </summary>
    internal unsafe static int ReadObjectTypeRow(SizedBlock0282* block, RowBuffer* row, StructObject_Type* result)
    {
        return 0;
    }

    internal unsafe static int WriteObjectTypeRow(SizedBlock0282* block, int idx, RowBuffer* row)
    {
        return 0;
    }

    internal unsafe static int GetObjectTypeColumns(SizedBlock0282* block, ColumnSet* columns)
    {
        return 0;
    }

    /// <summary>
    /// Returns 1 for any block; the index checks below likewise return 1.
    /// </summary>
    internal unsafe static int HasObjectTypeRowCount(NativeBlock0372* block)
    {
        return 1;
    }

    internal unsafe static int HasObjectTypeIndex(NativeBlock0372* block, int idx)
    {
        return 1;
    }

    internal unsafe static int HasObjectTypeIndexAlt(NativeBlock0372* block, int idx)
    {
        return 1;
    }

    /// <summary>
    /// Returns 0 for every element.
    /// </summary>
    internal unsafe static int IsObjectTypeElementValid(NativeBlock0372* block, StructObject_Type* el)
    {
        return 0;
    }

    /// <summary>
    /// Refreshes the string-keyed PROFILE_MASTER_TABLE_ID table.
    /// </summary>
    internal unsafe static void RefreshProfileMasterCache(int cacheIdx)
    {
        var index = cacheIdx;
        if (cacheIdx < 0)
        {
            var dsnKind = GetDsnKind(GetDsnManager());
            index = (int)GetDsnIndex(GetDsnManager());
            if ((dsnKind == AstDSNDefinitions.DsnKind.SQLite || dsnKind == AstDSNDefinitions.DsnKind.XML) && index < 2)
            {
                return;
            };
        };
        RefreshTableCache(ASRepositoryProxyMan.eTables.PROFILE_MASTER_TABLE_ID, index);
    }

    /// <summary>
    /// AssignString writes key into the AstString at the start of StructProfileMasterTable.
    /// </summary>
    internal unsafe static void WriteProfileMasterKey(AstString* key, StructProfileMasterTable* structure)
    {
        AssignString((AstString*)structure, key);
    }

    /// <summary>
    /// Compares two AstString keys with compareValues; -1 on any null.
    /// </summary>
    internal unsafe static int CompareProfileMasterKeys(void* x1, void* x2)
    {
        if (x1 != null && x2 != null)
        {
            return compareValues((AstString*)x1, (AstString*)x2);
        };
        return -1;
    }

    /// <summary>
    /// Its body matches CompareProfileMasterKeys exactly, so both give the same result for the same
    /// pair.
    /// </summary>
    internal unsafe static int CompareProfileMasterKeysAlt(void* x1, void* x2)
    {
        if (x1 != null && x2 != null)
        {
            return compareValues((AstString*)x1, (AstString*)x2);
        };
        return -1;
    }

    /// <summary>
    /// The body is empty, so the handle passed in is left as it was.
    /// </summary>
    internal unsafe static void ReleaseGmHandle(gm* handle)
    {
    }

    /// <summary>
    /// Refreshes MODEL_ROLES_TABLE_ID; a caller-supplied 0 is used as is even for SQLite or XML,
    /// since the skip test only runs on the negative path.
    /// </summary>
    internal unsafe static void RefreshModelRolesCache(int cacheIdx)
    {
        var index = cacheIdx;
        if (cacheIdx < 0)
        {
            var dsnKind = GetDsnKind(GetDsnManager());
            index = (int)GetDsnIndex(GetDsnManager());
            if ((dsnKind == AstDSNDefinitions.DsnKind.SQLite || dsnKind == AstDSNDefinitions.DsnKind.XML) && index < 2)
            {
                return;
            };
        };
        RefreshTableCache(ASRepositoryProxyMan.eTables.MODEL_ROLES_TABLE_ID, index);
    }

    /// <summary>
    /// The role key is an AstString at offset zero, set through AssignString.
    /// </summary>
    internal unsafe static void WriteModelRoleKey(AstString* key, StructModelRole* structure)
    {
        AssignString((AstString*)structure, key);
    }

    /// <summary>
    /// String ordering through compareValues; -1 when either pointer is null.
    /// </summary>
    internal unsafe static int CompareModelRoleKeys(void* x1, void* x2)
    {
        if (x1 != null && x2 != null)
        {
            return compareValues((AstString*)x1, (AstString*)x2);
        };
        return -1;
    }

    /// <summary>
    /// The body is empty; calling it changes nothing.
    /// </summary>
    internal unsafe static void ReleaseAvfHandle(avf* handle)
    {
    }

    /// <summary>
    /// Both variants return target as given.
    /// </summary>
    internal unsafe static StructModelRolesRulesMarshal* CopyModelRolesRulesMarshal(StructModelRolesRulesMarshal* target, StructModelRolesRulesMarshal* source)
    {
        return target;
    }

    internal unsafe static StructModelRolesRulesMarshal* CopyModelRolesRulesMarshalAlt(StructModelRolesRulesMarshal* target, StructModelRolesRulesMarshal* source)
    {
        return target;
    }

    /// <summary>
    /// Refreshes MODEL_ROLES_RULES_TABLE_ID.
    /// </summary>
    internal unsafe static void RefreshModelRolesRulesCache(int cacheIdx)
    {
        var index = cacheIdx;
        if (cacheIdx < 0)
        {
            var dsnKind = GetDsnKind(GetDsnManager());
            index = (int)GetDsnIndex(GetDsnManager());
            if ((dsnKind == AstDSNDefinitions.DsnKind.SQLite || dsnKind == AstDSNDefinitions.DsnKind.XML) && index < 2)
            {
                return;
            };
        };
        RefreshTableCache(ASRepositoryProxyMan.eTables.MODEL_ROLES_RULES_TABLE_ID, index);
    }

    /// <summary>
    /// Reads the rule key from the first int of the structure.
    /// </summary>
    internal unsafe static int ReadModelRolesRulesKey(StructModelRolesRules* structure)
    {
        return *(int*)structure;
    }

    /// <summary>
    /// Writes *key into that first int.
    /// </summary>
    internal unsafe static void WriteModelRolesRulesKey(int* key, StructModelRolesRules* structure)
    {
        *(int*)structure = *key;
    }

    /// <summary>
    /// Integer comparer over berl; -1 on a null argument.
    /// </summary>
    internal unsafe static int CompareModelRolesRulesKeys(void* x1, void* x2)
    {
        if (x1 != null && x2 != null)
        {
            return berl((int*)x1, (int*)x2);
        };
        return -1;
    }

    /// <summary>
    /// Returns 0; result is left unfilled.
    /// </summary>
    internal unsafe static int ReadModelRolesRulesRow(SizedBlock008* block, RowBuffer* row, StructModelRolesRules* result)
    {
        return 0;
    }

    internal unsafe static int WriteModelRolesRulesRow(SizedBlock008* block, int idx, RowBuffer* row)
    {
        return 0;
    }

    internal unsafe static int GetModelRolesRulesColumns(SizedBlock008* block, ColumnSet* columns)
    {
        return 0;
    }

    /// <summary>
    /// Returns 1 for any block, and the index checks below return 1 for any idx.
    /// </summary>
    internal unsafe static int HasModelRolesRulesRowCount(NativeBlock0172* block)
    {
        return 1;
    }

    internal unsafe static int HasModelRolesRulesIndex(NativeBlock0172* block, int idx)
    {
        return 1;
    }

    internal unsafe static int HasModelRolesRulesIndexAlt(NativeBlock0172* block, int idx)
    {
        return 1;
    }

    /// <summary>
    /// Returns 0 for each element.
    /// </summary>
    internal unsafe static int IsModelRolesRulesElementValid(NativeBlock0172* block, StructModelRolesRules* el)
    {
        return 0;
    }

    /// <summary>
    /// Returns target untouched and leaves source unread, here and in the Alt variant.
    /// </summary>
    internal unsafe static StructNCDBProcessMarshal* CopyNcdbProcessMarshal(StructNCDBProcessMarshal* target, StructNCDBProcessMarshal* source)
    {
        return target;
    }

    internal unsafe static StructNCDBProcessMarshal* CopyNcdbProcessMarshalAlt(StructNCDBProcessMarshal* target, StructNCDBProcessMarshal* source)
    {
        return target;
    }

    /// <summary>
    /// Refreshes NCDBPROCESS_TABLE_ID.
    /// </summary>
    internal unsafe static void RefreshNcdbProcessCache(int cacheIdx)
    {
        var index = cacheIdx;
        if (cacheIdx < 0)
        {
            var dsnKind = GetDsnKind(GetDsnManager());
            index = (int)GetDsnIndex(GetDsnManager());
            if ((dsnKind == AstDSNDefinitions.DsnKind.SQLite || dsnKind == AstDSNDefinitions.DsnKind.XML) && index < 2)
            {
                return;
            };
        };
        RefreshTableCache(ASRepositoryProxyMan.eTables.NCDBPROCESS_TABLE_ID, index);
    }

    /// <summary>
    /// The process key is the leading int.
    /// </summary>
    internal unsafe static int ReadNcdbProcessKey(StructNCDBProcess* structure)
    {
        return *(int*)structure;
    }

    /// <summary>
    /// Stores *key as the leading int.
    /// </summary>
    internal unsafe static void WriteNcdbProcessKey(int* key, StructNCDBProcess* structure)
    {
        *(int*)structure = *key;
    }

    /// <summary>
    /// berl orders the two int keys; -1 if either is null.
    /// </summary>
    internal unsafe static int CompareNcdbProcessKeys(void* x1, void* x2)
    {
        if (x1 != null && x2 != null)
        {
            return berl((int*)x1, (int*)x2);
        };
        return -1;
    }

    /// <summary>
    /// Returns 0; no row data is read.
    /// </summary>
    internal unsafe static int ReadNcdbProcessRow(SizedBlock009* block, RowBuffer* row, StructNCDBProcess* result)
    {
        return 0;
    }

    internal unsafe static int WriteNcdbProcessRow(SizedBlock009* block, int idx, RowBuffer* row)
    {
        return 0;
    }

    internal unsafe static int GetNcdbProcessColumns(SizedBlock009* block, ColumnSet* columns)
    {
        return 0;
    }

    /// <summary>
    /// Returns 1 for every block and, in the two checks below, for every idx.
    /// </summary>
    internal unsafe static int HasNcdbProcessRowCount(NativeBlock0182* block)
    {
        return 1;
    }

    internal unsafe static int HasNcdbProcessIndex(NativeBlock0182* block, int idx)
    {
        return 1;
    }

    internal unsafe static int HasNcdbProcessIndexAlt(NativeBlock0182* block, int idx)
    {
        return 1;
    }

    /// <summary>
    /// Returns 0 for each element.
    /// </summary>
    internal unsafe static int IsNcdbProcessElementValid(NativeBlock0182* block, StructNCDBProcess* el)
    {
        return 0;
    }

    /// <summary>
    /// Both variants return target as passed.
    /// </summary>
    internal unsafe static StructNCDBProcessStepMarshal* CopyNcdbProcessStepMarshal(StructNCDBProcessStepMarshal* target, StructNCDBProcessStepMarshal* source)
    {
        return target;
    }

    internal unsafe static StructNCDBProcessStepMarshal* CopyNcdbProcessStepMarshalAlt(StructNCDBProcessStepMarshal* target, StructNCDBProcessStepMarshal* source)
    {
        return target;
    }

    /// <summary>
    /// Refreshes NCDBPROCESS_STEP_TABLE_ID. Example: cacheIdx -1, an XML source and derived index 1
    /// return before any refresh.
    /// </summary>
    internal unsafe static void RefreshNcdbProcessStepCache(int cacheIdx)
    {
        var index = cacheIdx;
        if (cacheIdx < 0)
        {
            var dsnKind = GetDsnKind(GetDsnManager());
            index = (int)GetDsnIndex(GetDsnManager());
            if ((dsnKind == AstDSNDefinitions.DsnKind.SQLite || dsnKind == AstDSNDefinitions.DsnKind.XML) && index < 2)
            {
                return;
            };
        };
        RefreshTableCache(ASRepositoryProxyMan.eTables.NCDBPROCESS_STEP_TABLE_ID, index);
    }

    /// <summary>
    /// The step key occupies the first four bytes.
    /// </summary>
    internal unsafe static int ReadNcdbProcessStepKey(StructNCDBProcessStep* structure)
    {
        return *(int*)structure;
    }

    /// <summary>
    /// Copies *key into those four bytes.
    /// </summary>
    internal unsafe static void WriteNcdbProcessStepKey(int* key, StructNCDBProcessStep* structure)
    {
        *(int*)structure = *key;
    }

    /// <summary>
    /// Int comparison via berl; -1 when a pointer is null.
    /// </summary>
    internal unsafe static int CompareNcdbProcessStepKeys(void* x1, void* x2)
    {
        if (x1 != null && x2 != null)
        {
            return berl((int*)x1, (int*)x2);
        };
        return -1;
    }

    /// <summary>
    /// Returns 0; result unchanged.
    /// </summary>
    internal unsafe static int ReadNcdbProcessStepRow(SizedBlock010* block, RowBuffer* row, StructNCDBProcessStep* result)
    {
        return 0;
    }

    internal unsafe static int WriteNcdbProcessStepRow(SizedBlock010* block, int idx, RowBuffer* row)
    {
        return 0;
    }

    internal unsafe static int GetNcdbProcessStepColumns(SizedBlock010* block, ColumnSet* columns)
    {
        return 0;
    }

    /// <summary>
    /// Returns 1 for any block and, below, for any idx.
    /// </summary>
    internal unsafe static int HasNcdbProcessStepRowCount(NativeBlock0192* block)
    {
        return 1;
    }

    internal unsafe static int HasNcdbProcessStepIndex(NativeBlock0192* block, int idx)
    {
        return 1;
    }

    internal unsafe static int HasNcdbProcessStepIndexAlt(NativeBlock0192* block, int idx)
    {
        return 1;
    }

    /// <summary>
    /// Returns 0 for any element.
    /// </summary>
    internal unsafe static int IsNcdbProcessStepElementValid(NativeBlock0192* block, StructNCDBProcessStep* el)
    {
        return 0;
    }

    /// <summary>
    /// Both variants return target without reading source.
    /// </summary>
    internal unsafe static StructNCDBStyleMarshal* CopyNcdbStyleMarshal(StructNCDBStyleMarshal* target, StructNCDBStyleMarshal* source)
    {
        return target;
    }

    internal unsafe static StructNCDBStyleMarshal* CopyNcdbStyleMarshalAlt(StructNCDBStyleMarshal* target, StructNCDBStyleMarshal* source)
    {
        return target;
    }

    /// <summary>
    /// Refreshes NCDBSTYLE_TABLE_ID under the same negative-index and skip rule.
    /// </summary>
    internal unsafe static void RefreshNcdbStyleCache(int cacheIdx)
    {
        var index = cacheIdx;
        if (cacheIdx < 0)
        {
            var dsnKind = GetDsnKind(GetDsnManager());
            index = (int)GetDsnIndex(GetDsnManager());
            if ((dsnKind == AstDSNDefinitions.DsnKind.SQLite || dsnKind == AstDSNDefinitions.DsnKind.XML) && index < 2)
            {
                return;
            };
        };
        RefreshTableCache(ASRepositoryProxyMan.eTables.NCDBSTYLE_TABLE_ID, index);
    }

    /// <summary>
    /// The style key is the structure's leading int.
    /// </summary>
    internal unsafe static int ReadNcdbStyleKey(StructNCDBStyle* structure)
    {
        return *(int*)structure;
    }

    /// <summary>
    /// Overwrites the leading int with *key.
    /// </summary>
    internal unsafe static void WriteNcdbStyleKey(int* key, StructNCDBStyle* structure)
    {
        *(int*)structure = *key;
    }

    /// <summary>
    /// berl compares the keys; -1 for a null on either side.
    /// </summary>
    internal unsafe static int CompareNcdbStyleKeys(void* x1, void* x2)
    {
        if (x1 != null && x2 != null)
        {
            return berl((int*)x1, (int*)x2);
        };
        return -1;
    }

    /// <summary>
    /// Returns 0 with result left as it was.
    /// </summary>
    internal unsafe static int ReadNcdbStyleRow(SizedBlock011* block, RowBuffer* row, StructNCDBStyle* result)
    {
        return 0;
    }

    internal unsafe static int WriteNcdbStyleRow(SizedBlock011* block, int idx, RowBuffer* row)
    {
        return 0;
    }

    internal unsafe static int GetNcdbStyleColumns(SizedBlock011* block, ColumnSet* columns)
    {
        return 0;
    }

    /// <summary>
    /// Returns 1 for any block; the index checks below are 1 for any idx.
    /// </summary>
    internal unsafe static int HasNcdbStyleRowCount(NativeBlock0202* block)
    {
        return 1;
    }

    internal unsafe static int HasNcdbStyleIndex(NativeBlock0202* block, int idx)
    {
        return 1;
    }

    internal unsafe static int HasNcdbStyleIndexAlt(NativeBlock0202* block, int idx)
    {
        return 1;
    }

    /// <summary>
    /// Returns 0 for every element.
    /// </summary>
    internal unsafe static int IsNcdbStyleElementValid(NativeBlock0202* block, StructNCDBStyle* el)
    {
        return 0;
    }

    /// <summary>
    /// Returns target as passed, as does the Alt variant.
    /// </summary>
    internal unsafe static StructNCDXFOutputFileVersionMarshal* CopyNcdxfOutputFileVersionMarshal(StructNCDXFOutputFileVersionMarshal* target, StructNCDXFOutputFileVersionMarshal* source)
    {
        return target;
    }

    internal unsafe static StructNCDXFOutputFileVersionMarshal* CopyNcdxfOutputFileVersionMarshalAlt(StructNCDXFOutputFileVersionMarshal* target, StructNCDXFOutputFileVersionMarshal* source)
    {
        return target;
    }

    /// <summary>
    /// Refreshes NCDXF_OUTPUT_FILE_VERSION_TABLE_ID; cacheIdx 2 goes straight to slot 2.
    /// </summary>
    internal unsafe static void RefreshNcdxfOutputFileVersionCache(int cacheIdx)
    {
        var index = cacheIdx;
        if (cacheIdx < 0)
        {
            var dsnKind = GetDsnKind(GetDsnManager());
            index = (int)GetDsnIndex(GetDsnManager());
            if ((dsnKind == AstDSNDefinitions.DsnKind.SQLite || dsnKind == AstDSNDefinitions.DsnKind.XML) && index < 2)
            {
                return;
            };
        };
        RefreshTableCache(ASRepositoryProxyMan.eTables.NCDXF_OUTPUT_FILE_VERSION_TABLE_ID, index);
    }

    /// <summary>
    /// The version key is read from the first int.
    /// </summary>
    internal unsafe static int ReadNcdxfOutputFileVersionKey(StructNCDXFOutputFileVersion* structure)
    {
        return *(int*)structure;
    }

    /// <summary>
    /// Writes *key into the first int.
    /// </summary>
    internal unsafe static void WriteNcdxfOutputFileVersionKey(int* key, StructNCDXFOutputFileVersion* structure)
    {
        *(int*)structure = *key;
    }

    /// <summary>
    /// Compares int keys through berl; -1 on null.
    /// </summary>
    internal unsafe static int CompareNcdxfOutputFileVersionKeys(void* x1, void* x2)
    {
        if (x1 != null && x2 != null)
        {
            return berl((int*)x1, (int*)x2);
        };
        return -1;
    }

    /// <summary>
    /// Returns 0; no fields of result are set.
    /// </summary>
    internal unsafe static int ReadNcdxfOutputFileVersionRow(SizedBlock012* block, RowBuffer* row, StructNCDXFOutputFileVersion* result)
    {
        return 0;
    }

    internal unsafe static int WriteNcdxfOutputFileVersionRow(SizedBlock012* block, int idx, RowBuffer* row)
    {
        return 0;
    }

    internal unsafe static int GetNcdxfOutputFileVersionColumns(SizedBlock012* block, ColumnSet* columns)
    {
        return 0;
    }

    /// <summary>
    /// Returns 1 for any block and, in the checks below, any idx.
    /// </summary>
    internal unsafe static int HasNcdxfOutputFileVersionRowCount(NativeBlock0212* block)
    {
        return 1;
    }

    internal unsafe static int HasNcdxfOutputFileVersionIndex(NativeBlock0212* block, int idx)
    {
        return 1;
    }

    internal unsafe static int HasNcdxfOutputFileVersionIndexAlt(NativeBlock0212* block, int idx)
    {
        return 1;
    }

    /// <summary>
    /// Returns 0 for each element.
    /// </summary>
    internal unsafe static int IsNcdxfOutputFileVersionElementValid(NativeBlock0212* block, StructNCDXFOutputFileVersion* el)
    {
        return 0;
    }

    /// <summary>
    /// Both variants hand target back unchanged.
    /// </summary>
    internal unsafe static StructNecessaryViewsConfigurationMarshal* CopyNecessaryViewsConfigurationMarshal(StructNecessaryViewsConfigurationMarshal* target, StructNecessaryViewsConfigurationMarshal* source)
    {
        return target;
    }

    internal unsafe static StructNecessaryViewsConfigurationMarshal* CopyNecessaryViewsConfigurationMarshalAlt(StructNecessaryViewsConfigurationMarshal* target, StructNecessaryViewsConfigurationMarshal* source)
    {
        return target;
    }

    /// <summary>
    /// Refreshes NECESSARY_VIEWS_CONFIGURATION_TABLE_ID.
    /// </summary>
    internal unsafe static void RefreshNecessaryViewsConfigurationCache(int cacheIdx)
    {
        var index = cacheIdx;
        if (cacheIdx < 0)
        {
            var dsnKind = GetDsnKind(GetDsnManager());
            index = (int)GetDsnIndex(GetDsnManager());
            if ((dsnKind == AstDSNDefinitions.DsnKind.SQLite || dsnKind == AstDSNDefinitions.DsnKind.XML) && index < 2)
            {
                return;
            };
        };
        RefreshTableCache(ASRepositoryProxyMan.eTables.NECESSARY_VIEWS_CONFIGURATION_TABLE_ID, index);
    }

    /// <summary>
    /// The configuration key is the leading int.
    /// </summary>
    internal unsafe static int ReadNecessaryViewsConfigurationKey(StructNecessaryViewsConfiguration* structure)
    {
        return *(int*)structure;
    }

    /// <summary>
    /// Stores *key in the leading int.
    /// </summary>
    internal unsafe static void WriteNecessaryViewsConfigurationKey(int* key, StructNecessaryViewsConfiguration* structure)
    {
        *(int*)structure = *key;
    }

    /// <summary>
    /// berl orders keys; -1 if either pointer is null.
    /// </summary>
    internal unsafe static int CompareNecessaryViewsConfigurationKeys(void* x1, void* x2)
    {
        if (x1 != null && x2 != null)
        {
            return berl((int*)x1, (int*)x2);
        };
        return -1;
    }

    /// <summary>
    /// Returns 0 without reading row.
    /// </summary>
    internal unsafe static int ReadNecessaryViewsConfigurationRow(SizedBlock016* block, RowBuffer* row, StructNecessaryViewsConfiguration* result)
    {
        return 0;
    }

    internal unsafe static int WriteNecessaryViewsConfigurationRow(SizedBlock016* block, int idx, RowBuffer* row)
    {
        return 0;
    }

    internal unsafe static int GetNecessaryViewsConfigurationColumns(SizedBlock016* block, ColumnSet* columns)
    {
        return 0;
    }

    /// <summary>
    /// Returns 1 for any block; the index checks below likewise return 1.
    /// </summary>
    internal unsafe static int HasNecessaryViewsConfigurationRowCount(NativeBlock0252* block)
    {
        return 1;
    }

    internal unsafe static int HasNecessaryViewsConfigurationIndex(NativeBlock0252* block, int idx)
    {
        return 1;
    }

    internal unsafe static int HasNecessaryViewsConfigurationIndexAlt(NativeBlock0252* block, int idx)
    {
        return 1;
    }

    /// <summary>
    /// Returns 0 for every element.
    /// </summary>
    internal unsafe static int IsNecessaryViewsConfigurationElementValid(NativeBlock0252* block, StructNecessaryViewsConfiguration* el)
    {
        return 0;
    }

    /// <summary>
    /// Returns target as given for both variants.
    /// </summary>
    internal unsafe static StructNodeSupportTypeMarshal* CopyNodeSupportTypeMarshal(StructNodeSupportTypeMarshal* target, StructNodeSupportTypeMarshal* source)
    {
        return target;
    }

    internal unsafe static StructNodeSupportTypeMarshal* CopyNodeSupportTypeMarshalAlt(StructNodeSupportTypeMarshal* target, StructNodeSupportTypeMarshal* source)
    {
        return target;
    }

    /// <summary>
    /// Refreshes NODE_SUPPORT_TYPE_TABLE_ID.
    /// </summary>
    internal unsafe static void RefreshNodeSupportTypeCache(int cacheIdx)
    {
        var index = cacheIdx;
        if (cacheIdx < 0)
        {
            var dsnKind = GetDsnKind(GetDsnManager());
            index = (int)GetDsnIndex(GetDsnManager());
            if ((dsnKind == AstDSNDefinitions.DsnKind.SQLite || dsnKind == AstDSNDefinitions.DsnKind.XML) && index < 2)
            {
                return;
            };
        };
        RefreshTableCache(ASRepositoryProxyMan.eTables.NODE_SUPPORT_TYPE_TABLE_ID, index);
    }

    /// <summary>
    /// The support-type key is the first int of the structure.
    /// </summary>
    internal unsafe static int ReadNodeSupportTypeKey(StructNodeSupportType* structure)
    {
        return *(int*)structure;
    }

    /// <summary>
    /// Writes *key into that first int.
    /// </summary>
    internal unsafe static void WriteNodeSupportTypeKey(int* key, StructNodeSupportType* structure)
    {
        *(int*)structure = *key;
    }

    /// <summary>
    /// Integer ordering via berl; -1 for any null.
    /// </summary>
    internal unsafe static int CompareNodeSupportTypeKeys(void* x1, void* x2)
    {
        if (x1 != null && x2 != null)
        {
            return berl((int*)x1, (int*)x2);
        };
        return -1;
    }

    /// <summary>
    /// Returns 0; result unfilled.
    /// </summary>
    internal unsafe static int ReadNodeSupportTypeRow(SizedBlock017* block, RowBuffer* row, StructNodeSupportType* result)
    {
        return 0;
    }

    internal unsafe static int WriteNodeSupportTypeRow(SizedBlock017* block, int idx, RowBuffer* row)
    {
        return 0;
    }

    internal unsafe static int GetNodeSupportTypeColumns(SizedBlock017* block, ColumnSet* columns)
    {
        return 0;
    }

    /// <summary>
    /// Returns 1 for any block; the index checks below are 1 for any idx.
    /// </summary>
    internal unsafe static int HasNodeSupportTypeRowCount(NativeBlock0262* block)
    {
        return 1;
    }

    internal unsafe static int HasNodeSupportTypeIndex(NativeBlock0262* block, int idx)
    {
        return 1;
    }

    internal unsafe static int HasNodeSupportTypeIndexAlt(NativeBlock0262* block, int idx)
    {
        return 1;
    }

    /// <summary>
    /// Returns 0 for any element.
    /// </summary>
    internal unsafe static int IsNodeSupportTypeElementValid(NativeBlock0262* block, StructNodeSupportType* el)
    {
        return 0;
    }

    /// <summary>
    /// Both variants return target unchanged.
    /// </summary>
    internal unsafe static StructNotesMarshal* CopyNotesMarshal(StructNotesMarshal* target, StructNotesMarshal* source)
    {
        return target;
    }

    internal unsafe static StructNotesMarshal* CopyNotesMarshalAlt(StructNotesMarshal* target, StructNotesMarshal* source)
    {
        return target;
    }

    /// <summary>
    /// Refreshes NOTES_TABLE_ID; like every refresh here, a negative cacheIdx with SQLite or XML
    /// and derived index below 2 ends without a refresh.
    /// </summary>
    internal unsafe static void RefreshNotesCache(int cacheIdx)
    {
        var index = cacheIdx;
        if (cacheIdx < 0)
        {
            var dsnKind = GetDsnKind(GetDsnManager());
            index = (int)GetDsnIndex(GetDsnManager());
            if ((dsnKind == AstDSNDefinitions.DsnKind.SQLite || dsnKind == AstDSNDefinitions.DsnKind.XML) && index < 2)
            {
                return;
            };
        };
        RefreshTableCache(ASRepositoryProxyMan.eTables.NOTES_TABLE_ID, index);
    }

    /// <summary>
    /// The notes key is an AstString at the start of StructNotes, assigned via AssignString.
    /// </summary>
    internal unsafe static void WriteNotesKey(AstString* key, StructNotes* structure)
    {
        AssignString((AstString*)structure, key);
    }

    /// <summary>
    /// compareValues orders two note keys; -1 if either is null.
    /// </summary>
    internal unsafe static int CompareNotesKeys(void* x1, void* x2)
    {
        if (x1 != null && x2 != null)
        {
            return compareValues((AstString*)x1, (AstString*)x2);
        };
        return -1;
    }

    /// <summary>
    /// Returns 0; result is not filled.
    /// </summary>
    internal unsafe static int ReadNotesRow(SizedBlock018* block, RowBuffer* row, StructNotes* result)
    {
        return 0;
    }

    /// <summary>
    /// Returns 0 for any idx.
    /// </summary>
    internal unsafe static int WriteNotesRow(SizedBlock018* block, int idx, RowBuffer* row)
    {
        return 0;
    }

    /// <summary>
    /// Returns 0; columns untouched.
    /// </summary>
    internal unsafe static int GetNotesColumns(SizedBlock018* block, ColumnSet* columns)
    {
        return 0;
    }

    /// <summary>
    /// Returns 1 for any block; the index checks below return 1 for any idx.
    /// </summary>
    internal unsafe static int HasNotesRowCount(NativeBlock0272* block)
    {
        return 1;
    }

    internal unsafe static int HasNotesIndex(NativeBlock0272* block, int idx)
    {
        return 1;
    }

    internal unsafe static int HasNotesIndexAlt(NativeBlock0272* block, int idx)
    {
        return 1;
    }

    /// <summary>
    /// Returns 0 for each element.
    /// </summary>
    internal unsafe static int IsNotesElementValid(NativeBlock0272* block, StructNotes* el)
    {
        return 0;
    }
}
