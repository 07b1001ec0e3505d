/*
 * Renames MEP spaces after the rooms they sit in. It is built from the level names and the naming
 * mode chosen in ChoseLev. upgradeSpaces first gathers the located spaces on those levels, then
 * groups them by associated room name and number and writes the room values into each space's own
 * name, number or both. A running suffix is added when several spaces share one room. It must run
 * inside an open transaction, which SampleSpace supplies.
 */
using System;
using System.Collections.ObjectModel;
using System.Collections.Generic;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;

namespace SpaceNaming
{
    public class SpacesData
    {
        #region Class Members
        /// <summary>
        /// Spaces on the chosen levels, in collector order; this order decides the suffix each
        /// space gets within its room group.
        /// </summary>
        private List<Autodesk.Revit.DB.Mechanical.Space> m_spaces = new List<Autodesk.Revit.DB.Mechanical.Space>();
        private int m_choice;
        /// <summary>
        /// Copied from the caller's collection, so later changes to the dialog's list do not affect
        /// this run.
        /// </summary>
        private List<string> m_levelName = new List<string>();


        private Autodesk.Revit.DB.Document m_doc;
        public ReadOnlyCollection<Autodesk.Revit.DB.Mechanical.Space> Spaces
        {
            get { return new ReadOnlyCollection<Autodesk.Revit.DB.Mechanical.Space>(m_spaces); }
        }

        /// <summary>
        /// Groups spaces by room name and number. RoomInfoCompare treats two keys with equal
        /// strings as the same key, so all spaces of one room land in one list even though each key
        /// is a new object.
        /// </summary>
        private Dictionary<RoomNameAndNum, List<Autodesk.Revit.DB.Mechanical.Space>> m_specRoomAndSpace = new Dictionary<RoomNameAndNum, List<Autodesk.Revit.DB.Mechanical.Space>>(new RoomInfoCompare());
        #endregion


        #region Class Functions
        public SpacesData(Document doc, Collection<string> levelname, int choice)
        {
            m_doc = doc;
            foreach (string levelName in levelname)
            {
                m_levelName.Add(levelName);
            }

            m_choice = choice;
        }

        /// <summary>
        /// Mode 0 means there is nothing to write and returns false, which makes SampleSpace roll
        /// back. Otherwise getSpaces must run first, because renameSpaces only reads m_spaces.
        /// </summary>
        public bool upgradeSpaces()
        {
            if (m_choice == 0)
            {
                return false;
            }
            else
            {
                getSpaces();
                renameSpaces();
                return true;
            }
        }
    
        //Deal with these spaces, change data.
        private void renameSpaces()
        {
            // Set if any space has a null or empty associated room name or number. Such spaces are
            // skipped and reported once, after all writes.
            bool blank = false;

            Parameter param, param1;
            Parameter paramRoom, param1Room;
            foreach (Autodesk.Revit.DB.Mechanical.Space actualspace in m_spaces)
            {
                param = actualspace.get_Parameter(BuiltInParameter.SPACE_ASSOC_ROOM_NAME);
                param1 = actualspace.get_Parameter(BuiltInParameter.SPACE_ASSOC_ROOM_NUMBER);

                //Blank room name/number.
                if (param.AsString() == null || param1.AsString() == null)
                {
                    blank = true;
                }
                else if (param.AsString() == "" || param1.AsString() == "")
                {
                    blank = true;
                }
                else if (param.AsString() != Properties.Resources.Unoccupied && param1.AsString() != Properties.Resources.Unoccupied)
                {
                    // Spaces whose associated room name or number equals the Unoccupied resource
                    // text are left out without a warning; the rest are added to the list for
                    // their room key.
                    List<Autodesk.Revit.DB.Mechanical.Space> list;
                    RoomNameAndNum roomNameNum = new RoomNameAndNum();
                    roomNameNum.roomName = param.AsString();
                    roomNameNum.roomNumber = param1.AsString();

                    if (!m_specRoomAndSpace.ContainsKey(roomNameNum))
                    {
                        list = new List<Autodesk.Revit.DB.Mechanical.Space>();
                        list.Add(actualspace);
                        m_specRoomAndSpace.Add(roomNameNum, list);
                    }
                    else
                    {
                        m_specRoomAndSpace.TryGetValue(roomNameNum, out list);
                        list.Add(actualspace);
                        m_specRoomAndSpace[roomNameNum] = list;
                    }
                }
            }

            foreach (KeyValuePair<RoomNameAndNum, List<Autodesk.Revit.DB.Mechanical.Space>> spaceKVPair in m_specRoomAndSpace)
            {
                string newName = spaceKVPair.Key.roomName;
                string newNumber = spaceKVPair.Key.roomNumber;

                // A room holding several spaces gives each one a 1-based suffix in list order. For
                // example, room Office with number 101 and two spaces yields Office-1/101-1 and
                // Office-2/101-2.
                if (spaceKVPair.Value.Count > 1)
                {
                    List<Autodesk.Revit.DB.Mechanical.Space> spacelist = spaceKVPair.Value;
                    for (int i = 0; i < spacelist.Count; i++)
                    {
                        string newName1 = newName + "-" + (i + 1).ToString();
                        string newNumber1 = newNumber + "-" + (i + 1).ToString();

                        paramRoom = spacelist[i].get_Parameter(BuiltInParameter.ROOM_NAME);
                        param1Room = spacelist[i].get_Parameter(BuiltInParameter.ROOM_NUMBER);

                        // Mode 1 writes both the name and the number, 2 only the name and 3 only
                        // the number, matching ChoseLev.Choice; the value not chosen is left
                        // untouched.
                        switch (m_choice)
                        {
                            case 1:
                                paramRoom.Set(newName1);
                                param1Room.Set(newNumber1);
                                break;
                            case 2:
                                paramRoom.Set(newName1);
                                break;
                            case 3:
                                param1Room.Set(newNumber1);
                                break;
                        }
                    }
                }
                else
                {
                    // A room with a single space passes its name and number through without a
                    // suffix.
                    paramRoom = spaceKVPair.Value[0].get_Parameter(BuiltInParameter.ROOM_NAME);
                    param1Room = spaceKVPair.Value[0].get_Parameter(BuiltInParameter.ROOM_NUMBER);
                    switch (m_choice)
                    {
                        case 1:
                            paramRoom.Set(newName);
                            param1Room.Set(newNumber);
                            break;
                        case 2:
                            paramRoom.Set(newName);
                            break;
                        case 3:
                            param1Room.Set(newNumber);
                            break;
                    }
                }
            }

            // The warning comes after all writes, so spaces with blank room data do not stop the
            // others from being renamed.
            if (blank)
            {
                TaskDialog mdlg = new TaskDialog(Properties.Resources.warning);
                mdlg.TitleAutoPrefix = false;
                mdlg.MainContent = Properties.Resources.blankName;
                mdlg.MainIcon = TaskDialogIcon.TaskDialogIconWarning;
                mdlg.Show();
            }
        }

        //Find target spaces
        private void getSpaces()
        {
            // Uses the same location test as the dialog's count, so unplaced spaces are never
            // renamed. Matching is by level name, so separate levels that share a name are both
            // included.
            FilteredElementCollector collector = new FilteredElementCollector(m_doc);
            Autodesk.Revit.DB.Mechanical.SpaceFilter filter = new Autodesk.Revit.DB.Mechanical.SpaceFilter();
            IList<Element> spaces = collector.WherePasses(filter).ToElements();

            foreach (Element c in spaces)
            {
                Autodesk.Revit.DB.Mechanical.Space space = c as Autodesk.Revit.DB.Mechanical.Space;

                // Avoid importing CAD.
                if (space != null && space.Location != null)
                {
                    string levelname = m_doc.GetElement(space.LevelId).Name;
                    if (m_levelName.Contains(levelname))
                    {
                        m_spaces.Add(space);
                    }
                }
            }
        }
        #endregion
    }
}
