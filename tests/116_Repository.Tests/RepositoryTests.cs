/*
 * Exercises Module1's repository functions on unmanaged structures that each test lays out by hand
 * in stack memory, then reads the results back through the same pointers.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Runtime.InteropServices;
using Xunit;

namespace Repository.Tests
{
  public unsafe class RepositoryTests
  {
    static void SetString(AstString* target, string text)
    {
      // The text is copied into an unmanaged UTF-16 buffer for bala, and that buffer is freed as
      // soon as bala returns.
      IntPtr chars = Marshal.StringToHGlobalUni(text);
      Module1.bala(target, (char*)chars);
      Marshal.FreeHGlobal(chars);
    }

    [Fact]
    public void ConnectionContainerOpensAndClosesTheRepositoryConnection()
    {
      // An 8-byte long on the stack serves as the handle block: AllocHandle fills it, and the same
      // memory is then read as the connection container.
      long slot = 0;
      AddressInfo* block = (AddressInfo*)&slot;
      Module1.AllocHandle(block);
      var container = (AstMGDDbConnectionContainer*)block;

      Assert.Equal(1, Module1.OpenConnection(container, AstDSNDefinitions.DsnKind.AST_REPOS));
      Assert.Equal(ConnectionState.Open, Module1.GetConnection(block).State);
      Assert.Equal(1, Module1.CloseConnection(container));
      // The first close reports 1, and closing again reports 0.
      Assert.Equal(0, Module1.CloseConnection(container));

      Module1.FreeConnection(container);
      // Freeing the connection sets the slot back to zero.
      Assert.Equal(0L, slot);
    }

    [Fact]
    public void StringCellsOfARowBecomeTheStringArray()
    {
      // Row layout: an 8-byte header whose first int is the cell count, followed by the cells.
      byte* row = stackalloc byte[8 + 2 * sizeof(AstCellData)];
      *(int*)row = 2;
      AstCellData* cells = (AstCellData*)(row + 8);
      cells[0] = default; cells[1] = default;
      cells[0].type = cells[1].type = AstItemType.BaseTypes.AST_CELL_TYPE_STRING;
      SetString(&cells[0].str, "IPE200");
      SetString(&cells[1].str, "HEA100");
      AstStringArray array = default;

      Assert.Equal(1, Module1.StringCellsToArray((RowBuffer*)row, &array));
      Assert.Equal(new List<string> { "IPE200", "HEA100" }, Module1.ast2mgd(&array));
    }

    [Fact]
    public void RowWhoseFirstCellIsNoStringLeavesTheArrayAlone()
    {
      byte* row = stackalloc byte[8 + sizeof(AstCellData)];
      *(int*)row = 1;
      AstCellData* cells = (AstCellData*)(row + 8);
      cells[0] = default;
      cells[0].type = AstItemType.BaseTypes.AST_CELL_TYPE_INTEGER;
      AstStringArray array = default;
      // The item set beforehand gives a count of 1. The count is still 1 after the call that
      // returns 0, so the array is left as it was.
      Module1.SetStringArrayItem(&array, 0, null);

      Assert.Equal(0, Module1.StringCellsToArray((RowBuffer*)row, &array));
      Assert.Equal(1, array.count);
    }

    [Fact]
    public void NegativeCacheIndexSkipsInvalidationForGuiSourceBelowTwo()
    {
      AstDSNManager* manager = Module1.GetDsnManager();
      var table = ASRepositoryProxyMan.eTables.T_UNITOFSECTIONMOD;
      // The DSN manager is shared state. Index 1 and a cache entry at 1 are set up first, and only
      // the kind changes between the two calls.
      manager->index = (AstDSNDefinitions.eIndex)1;
      ASRepositoryProxyMan.addCache(table, 1);

      manager->kind = AstDSNDefinitions.DsnKind.SOURCE_GUI;
      Module1.ValidateSectionModulusIndex(-1);
      Assert.True(ASRepositoryProxyMan.hasCache(table, 1));

      manager->kind = AstDSNDefinitions.DsnKind.SQLite;
      Module1.ValidateSectionModulusIndex(-1);
      Assert.False(ASRepositoryProxyMan.hasCache(table, 1));
    }

    [Fact]
    public void AttachOfADatabaseByIndexReportsSuccess()
    {
      Assert.Equal(1, Module1.AttachDatabaseWithRetries(AstDSNDefinitions.DsnKind.DbServer));
      Assert.Equal(1, Module1.DetachDatabase(AstDSNDefinitions.DsnKind.DbServer));
    }
  }
}
