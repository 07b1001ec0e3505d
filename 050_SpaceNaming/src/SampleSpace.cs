/*
 * Runs one naming session. It shows ChoseLev modally and applies SpacesData's renaming inside one
 * named transaction, but only when the dialog closes with OK, at least one level and a naming
 * mode.
 */
using System;
using Autodesk.Revit.DB;

namespace SpaceNaming
{
    /// <summary>
    /// Actually Space operation function.
    /// </summary>
    public class SampleSpace
    {
        private Autodesk.Revit.DB.Document m_doc;

        public SampleSpace(Document doc)
        {
            m_doc = doc;
        }

        public bool run()
        {
            Transaction trans = new Transaction(m_doc, Properties.Resources.SNUName);

            try
            {
                using (ChoseLev choseLev = new ChoseLev(m_doc))
                {
                    System.Windows.Forms.DialogResult result = choseLev.ShowDialog();
                    // Cancel, Escape or an empty level set returns true without starting the
                    // transaction, so nothing changes.
                    if (System.Windows.Forms.DialogResult.OK == result && choseLev.LevelNames.Count != 0 && choseLev.Choice != 0)
                    {
                        trans.Start();
                        SpacesData spacesData = new SpacesData(m_doc, choseLev.LevelNames, choseLev.Choice);
                        // A false result rolls back, so no partial change is kept.
                        if (spacesData.upgradeSpaces() == false)
                        {
                            trans.RollBack();
                            return false;
                        }
                        trans.Commit();
                    }
                    return true;
                }
            }
            catch (Exception ex)
            {
                // The transaction has not started if the dialog itself threw, so the rollback is
                // guarded. The error goes to a message box and the method reports false.
                if (trans.HasStarted())
                {
                    trans.RollBack();
                }
                System.Windows.Forms.MessageBox.Show(ex.Message);
                return false;
            }
        }
    }

}
