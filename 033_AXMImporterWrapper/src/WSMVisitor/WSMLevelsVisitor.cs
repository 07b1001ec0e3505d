/*
 * Creates Revit levels for a history inside one transaction: VisitingLevels opens it,
 * VisitingLevelsImpl calls TranslateLevels with the shared LevelGenerator.DictCreatedLevels, and
 * the transaction commits only when that call returns without throwing.
 */
using System;
using System.Collections;
using WSMDotNetWrapper;

namespace AXMImporterWrapper.WSMVisitor
{
    public class WSMLevelsVisitor : WSMVisitorBase
    {
        public WSMLevelsVisitor(RevitHelper revitHelper) : base(revitHelper)
        {
        }

        public bool VisitingLevelsImpl(ulong history, ArrayList levels)
        {
            try
            {
                RevitAPIUtils.TranslateLevels(this.RevitHelper.Doc, history, levels, this.RevitHelper.LevelGenerator.DictCreatedLevels);
                return true;
            }
            catch (Autodesk.Revit.Exceptions.InvalidOperationException invalidOpEx)
            {
                ErrorUtils.logException(invalidOpEx);
                return false;
            }
            catch (Exception e)
            {
                ErrorUtils.logError(e, AXMImporterResources.Fail2CreateLevel);
                return false;
            }
        }

        public bool VisitingLevels(ulong history, ArrayList levels)
        {
            using (Autodesk.Revit.DB.Transaction tr = new Autodesk.Revit.DB.Transaction(this.RevitHelper.Doc))
            {
                tr.Start("Create levels");
                bool bRes = VisitingLevelsImpl(history, levels);
                if (bRes)
                {
                    tr.Commit();
                }
                else
                {
                    // Rolling back on false discards any levels made before the failure.
                    tr.RollBack();
                }
                return bRes;
            }
        }
    }
}
