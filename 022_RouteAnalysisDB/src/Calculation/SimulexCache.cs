using Autodesk.Revit.DB;
using SimulexNet;
using System;
using System.Collections.Generic;
using System.Linq;
using RouteAnalysisDB.Utilities;
using Autodesk.Revit;
using Autodesk.Revit.ApplicationServices;


namespace RouteAnalysisDB.Calculation
{
	/// <summary>
	/// Methods to manage the distance maps map and allow their reuse
	/// </summary>
	internal class SimulexCache
	{
		/// <summary>Distance map number for each set of end points</summary>
		private Dictionary<List<MainPoint>, int> m_distanceMaps;

		/// <summary>Crop region lines of the view</summary>
		private List<LINE> m_cropLines;

		/// <summary>Adjusted points for each requested point</summary>
		private Dictionary<MainPoint, List<FPOINT3D>> m_adjustedPointsMap;

		/// <summary>Exit numbers used by each distance map</summary>
		private Dictionary<int, List<int>> m_exitNumbers;

		private List<int> m_unusedExitNumbers;

		/// <summary>
		/// Clears data from a previous export of one of the views
		/// </summary>
		private void ClearDistanceMapsInformation()
		{
			m_distanceMaps.Clear();
			m_exitNumbers.Clear();
			m_unusedExitNumbers.Clear();
		}

		/// <summary>The map of results that allows reuse</summary>
		private static Dictionary<Tuple<Document, ElementId>, SimulexCache> s_map =
			new Dictionary<Tuple<Document, ElementId>, SimulexCache>();

		/// <summary>The current key for the initialized model</summary>
		private static Tuple<Document, ElementId> s_currentKey = Key(null, ElementId.InvalidElementId);

		/// <summary>
		/// Export will fail if the sum of PoT distance maps cells is bigger than a certain number
		/// </summary>
		private static readonly int MAX_DISTANCE_MAPS_CELLS = 100000000;

        /// <summary>
        /// Build the cache key for the given view
        /// </summary>
        /// <param name="doc">Revit model</param>
        /// <param name="viewId">View id</param>
        private static Tuple<Document, ElementId> Key(Document doc, ElementId viewId)
		{
			Tuple<Document, ElementId> tuple = new Tuple<Document, ElementId>(doc, viewId);
			return tuple;
		}

		/// <summary>
		/// Check if we can reuse the exit and distance maps for the given view
		/// </summary>
		private static bool Contains(Document doc, ElementId viewId)
		{

			return s_map.ContainsKey(Key(doc, viewId));
		}

		/// <summary>
		/// Check if we can reuse the exit and distance maps for the given view
		/// </summary>
		private static bool Contains(Tuple<Document, ElementId> key)
		{
			return s_map.ContainsKey(key);
		}
		/// <summary>
		/// Private constructor to enforce the use of static methods so that we can
		/// enforce a single cache entry per view and clean up when cache is no longer needed
		/// </summary>
		private SimulexCache(List<LINE> cropLines)
		{
			m_cropLines = new List<LINE>(cropLines);
			// The list comparer compares lists of points by content, so a new list with the same
			// points finds an existing map.
			m_distanceMaps = new Dictionary<List<MainPoint>, int>(new MainPoint.MainPointListComparer());
			m_adjustedPointsMap = new Dictionary<MainPoint, List<FPOINT3D>>();
		    m_exitNumbers = new Dictionary<int, List<int>>();
		    m_unusedExitNumbers = new List<int>();
		}

		/// <summary>
		///  Current view is matching all settings if the crop lines are the same
		/// </summary>
		private static bool MatchView(View view, List<LINE> cropRegionLines)
		{
			return Contains(view.Document, view.Id) &&
				   GeomUtils.ListsAreEqual(cropRegionLines, s_map[Key(view.Document, view.Id)].m_cropLines);
		}


		/// <summary>
		/// Delete the move plane with its links and exits and all distance maps from the Simulex model
		/// </summary>
		private static void resetSimulexModel()
		{
			// Links are deleted before the exits and the move plane, and the floor steps run only
			// when a floor exists.
			if (Simulex.GetNumLinks() > 0)
			{
				Simulex.DeleteLinksInMovePlane(SmartPathCalculationServer.s_FlagTypeNumMP);
			}
			if (Simulex.GetNumFloors() > 0)
			{
				Simulex.DeleteExitsInMovePlane(SmartPathCalculationServer.s_FlagTypeNumMP);
				Simulex.DeleteMovePlane(SmartPathCalculationServer.s_FlagTypeNumMP);
			}
			// The map count is reset to zero so that map numbering starts again for the next
			// setup.
			Simulex.SetNumDistanceMaps(0);
		}

		/// <summary>
		/// Try to add the current view to the cache and clean Simulex model accordingly
		/// If the view needs a  new Simulex setup, return true
		/// </summary>
		private static bool AddView(View view, List<LINE> cropLines)
		{
		    // Before switching to another view, the project of the view that currently owns the
		    // Simulex model is saved so that a later run can reload it instead of rebuilding the
		    // setup.
		    if (!IsCurrentView(view.Document, view.Id) && s_currentKey.Item1 != null)
		    {
			    // SPJ file was created for current view, but will be not used for the next operation, since a new view will be provided
                string currentSPJFilePath = Get_SPJ_name(s_currentKey.Item1, s_currentKey.Item2);
                ResultsManager.SaveProjectInPath(currentSPJFilePath);
                ApplicationUtils.AddJournalComment(string.Concat("PoT Simulex project number of distance maps: ", Simulex.GetNumDistanceMaps().ToString()));
                ApplicationUtils.AddJournalComment(string.Concat("PoT Simulex project file saved: ", currentSPJFilePath));
            }

			// A full cache entry is dropped when the total cell budget is used up, which also
			// forces a new setup further down because MatchView no longer finds the view.
			if (DistanceMapsSpaceExhausted())
			{
				RemoveCache(view.Document, view.Id);
			}

			// With map reuse enabled, the limit on the number of maps is handled by reusing an
			// existing map in CreateOrGetMapNumber, so the entry is kept.
			if (!Application.IsDebugModeSet("PathOfTravel_DistanceMapReuse") && DistanceMapsNumberExhausted())
			{
				RemoveCache(view.Document, view.Id);
			}
			bool newSetupNeeded = true;

			// A view with different crop lines gets a new entry that replaces any old one, so
			// cached maps are never used for another crop region.
			if (!MatchView(view, cropLines))
			{
				// we will make a new cache entry for the same document - it will replace the old one
				s_map[Key(view.Document, view.Id)] = new SimulexCache(cropLines);
				ApplicationUtils.AddJournalComment("PoT Simulex cache: view added: " + view.Id);
			}
			else if (IsCurrentView(view.Document, view.Id))
			{
				// setup was already performed, can just add distance map
				ApplicationUtils.AddJournalComment("PoT cached Simulex setup used");
				newSetupNeeded = false;
			}
			else
			{
				// another view - need to reset for a new setup
				string viewSimulexModelFileName = Get_SPJ_name(view.Document, view.Id);
				// The model of the previous view is removed before an SPJ file is loaded, and
				// again below if no file could be used.
				resetSimulexModel();



				// Try to use a SPJ file created during one of previous runs, if it exists
				bool projectLoaded = (System.IO.File.Exists(viewSimulexModelFileName) && Simulex.OpenProject(0, viewSimulexModelFileName));
				if (projectLoaded)
				{
				    // all  we need is to use the project loaded
					ApplicationUtils.AddJournalComment("PoT cached Simulex SPJ file used: " + viewSimulexModelFileName);
					ApplicationUtils.AddJournalComment(string.Concat("PoT Simulex project number of distance maps: ", Simulex.GetNumDistanceMaps().ToString()));

					// do not need to set up the model for the current view using new Simulex commands
					newSetupNeeded = false;

					// The view is recorded as current before validation, because
					// ValidateCacheAgainsSimulexModel reads the entry through the current key.
					SetCurrentView(view);
                    // Ensure that the number of distance maps in SPJ model corresponds to the one in cache
                    ValidateCacheAgainsSimulexModel();
                }
			}

			if (newSetupNeeded)
			{
				// remove all the end points and distance maps calculated for the old view - but not the cache entry
				RemoveDistanceMapsInformation(view.Document, view.Id);
				resetSimulexModel();
			}
			return newSetupNeeded;
		}

		/// <summary>
		/// Add exits for a distance map. 
		/// Return true if the exits need to be added (first distance map creation for a given point)
		/// </summary>
		private bool AddExits(List<FPOINT3D> requestedPoints, List<List<FPOINT3D>> allAdjustedPoints)
		{
			List<MainPoint> key = new List<MainPoint>();
			requestedPoints.ForEach(pt => key.Add(new MainPoint(pt)));
			if (m_distanceMaps.ContainsKey(key))
			{
				return false; // use existing distance map
			}
			else
			{
                // we need to calculate a new map
                m_distanceMaps[key] = -1; // save to add the distance map number as a value
				for (int ii = 0; ii < requestedPoints.Count; ii++)
				{
					// Each requested point is paired with its adjusted points by index, so
					// requestedPoints and allAdjustedPoints must have the same count and order.
					m_adjustedPointsMap[new MainPoint(requestedPoints[ii])] = allAdjustedPoints[ii];
				}

				return true;
			}
		}

		private static bool CalculateDistanceMap(View view, List<int> mapExits, int iMap)
		{
			if (!Contains(view.Document, view.Id))
			{
				ApplicationUtils.ReportException("CalculateDistanceMap: view is not in Simulex cache");
			}

			// PoT: calculate distance map
			// Simulex setup was done before
			// PoT: start setting up exits (i.e. make distance map from the point)

			// PoT: Mark set of exits as the ones to use for the distance map
			int numberOfExits = 0; // how many exits from the map array are used
			for (int i = 0; i < Simulex.GetNumExits(); i++)
			{
				bool useThisMap = mapExits.Contains(i);
				if (useThisMap)
				{
					numberOfExits++;
				}
				// Every exit in the model is set for this map, either on or off, so exits added
				// for other maps are never used by this one.
				Simulex.UseExitByNum(iMap, i, useThisMap ? 1 : 0);
			}

			if (numberOfExits == 0)
			{
				ApplicationUtils.ReportException("CalculateDistanceMap: numberOfExits is 0 for map: " + iMap);
			}
			// PoT - link use for the distance map - all links
			for (int iLink = 0; iLink < Simulex.GetNumLinks(); iLink++)
			{
				Simulex.UseLinkByNum(iMap, iLink, 1);
			}
			// PoT: calculate a specific map

			int res = Simulex.CalculateDistanceMap(iMap, false);
			// A nonzero result from Simulex means the calculation succeeded.
			return res != 0;
		}
		/// <summary>
		/// Check whether the number of distance maps reached the Simulex limit
		/// </summary>
		private static bool DistanceMapsNumberExhausted()
		{
			return Simulex.GetNumDistanceMaps() >= Simulex.MaxDistMapNumber;
		}
		/// <summary>
		/// Test if the total number of cells in distance maps in model is exhausted
		/// </summary>
		/// <returns></returns>
		private static bool DistanceMapsSpaceExhausted()
		{
			int width = 0, height = 0;
			// get the distance map data to calculate distance maps spaces 
			float minX = 0, minY = 0, minZ = 0;
			if (0.0f != Simulex.GetFloorDistanceMapDims(0,
									ref width, ref height, ref minX, ref minY, ref minZ))
			{
				// The product is multiplied as int before it is widened to long, so width times
				// height times the map count is compared against the limit of 100000000 cells; for
				// example a 1000 by 1000 floor grid allows 100 maps before this returns true.
				long size = width * height * Simulex.GetNumDistanceMaps();
				if (size > MAX_DISTANCE_MAPS_CELLS)
				{
					return true;
				}
			}
			return false;
		}
		private static int CreateOrGetMapNumber(SimulexCache entry)
		{
			int numDistanceMaps = Simulex.GetNumDistanceMaps();
			if (DistanceMapsNumberExhausted())
			{
				if (!Autodesk.Revit.ApplicationServices.Application.IsDebugModeSet("PathOfTravel_DistanceMapReuse"))
				{
					ApplicationUtils.ReportException("CreateOrGetMapNumber: DistanceMapsNumberExhausted returns true while PathOfTravel_DistanceMapReuse is not set");
				}
				// will reuse a randomly chosen existing map
				Random rnd = new Random();
				// Map 0 is never picked for reuse, because the first distance map is treated as
				// empty; the chosen number replaces an existing map instead of adding a new one.
				int nextDistanceMap = rnd.Next(1, numDistanceMaps - 1); //never use first distance map - it is empty
				if (nextDistanceMap < 1 || nextDistanceMap > numDistanceMaps - 1)
				{
					nextDistanceMap = 1;
				}
				numDistanceMaps = nextDistanceMap;
			}

			// Add a new distance map if no existing one is reused
			if (numDistanceMaps == Simulex.GetNumDistanceMaps())
			{
				// Ready to add the next map
				numDistanceMaps = Simulex.AddDistanceMapWithName("PoT-" + numDistanceMaps); // PoT: distance map
			}
			return numDistanceMaps;
		}

		/// <summary>
		/// Get the map with the given requestedPoint as a distance end points, or calculate it if it does not exist
		/// Also return the points finally used to calculate the distance map
		/// </summary>
		/// <param name="view"></param>
		///
		/// <param name="cropRegionLines">Crop region lines</param>
		/// <param name="endPoints">List of end points</param>
		/// <param name="allAdjustedExits">Adjusted points that were really used for indoor area calculation (could be more than one if the endpoint is not indoor)</param>
		/// <returns></returns>
		public static int GetOrCalculateDistanceMap(
			View view,
            List<LINE> geometryLines, List<LINE> cropRegionLines, 
			List<XYZ> endPoints,
			out List<List<FPOINT3D>> allAdjustedExits)
		{
			int retVal = -1;    // it is intentionally an invalid value

			allAdjustedExits = new List<List<FPOINT3D>>();
			// PoT: create a set of distance maps, one for each end point (doors + check-in/out points)
			// Set of distance maps may be reused from previous run for the same view. 
			// We just modify the starting exits by adding exits from each point. If this view does not exist in the cache, we create a new entry.

            // Sometimes we are facing an issue related to the invalid number of exits that can be provided by the Simulex lib
            // A temporary clean-up has been added - delete cached model in such a case
            if (Simulex.GetNumExits() > Simulex.MaxExitNumber / 2)
            {
                RemoveCache(view.Document, view.Id);
            }

            List<FamilyInstance> content = OneWay.GetContent(view);
            // It is safer to reset when changes became if the checkbox value was changed
            if (content.Count > 0)
            {
                RemoveCache(view.Document, view.Id);
            }

            if (AddView(view, cropRegionLines))
			{
                // PoT: setup distance map for this view here (add new floor with walls and obstacles, start move plane
                ApplicationUtils.AddJournalComment("PoT start model setup");

				// Matches the Simulex.forDoors - for families only (the doors by default)
				Simulex.PrepareMovePlaneBufForFloor(true, false);
				Simulex.SetMovePlaneBufTitle("Move plane");

                if (geometryLines.Count > 0)
                {
                    Simulex.AddLinesToMovePlaneBuf(geometryLines.ToArray(), geometryLines.Count, 0.0f, 0.0f, 0);
                }
                
                if (cropRegionLines.Count > 0)
				{
                    // Crop lines get type 1 only when geometry lines were added first; otherwise
                    // they are added with the same type 0 as the geometry.
                    int linesType = (geometryLines.Count > 0) ? 1 : 0;
                    Simulex.AddLinesToMovePlaneBuf(cropRegionLines.ToArray(), cropRegionLines.Count, 0.0f, 0.0f, linesType);
				}

				MultiplePaths.AddPathObstacles(view);

				// The floor is built from the move plane buffer only after all lines and obstacles
				// have been added to it.
				Simulex.AddFloorFromMovePlaneBuf(0);

				ApplicationUtils.AddJournalComment("PoT end setup");
				// PoT: end setup distance map for this view here

				// Store current view as the one we have the simulex model for
				SetCurrentView(view);
			}
            OneWay.AddContentData(view, content);
            
			// The actual points that exited GetAdjustedPoint and were used in the distance map
			List<FPOINT3D> ptsUsed = new List<FPOINT3D>();
			int totalExitsNumber = 0;
			foreach (XYZ endPoint in endPoints)
			{
				// Coordinates are converted to meters and Z is set to 0, so all end points lie on
				// the single floor.
				FPOINT3D pt = new FPOINT3D(SimulexNet.Util.GetValInMeters(endPoint.X), SimulexNet.Util.GetValInMeters(endPoint.Y), 0.0F);
				ptsUsed.Add(pt);
				List<FPOINT3D> adjustedPoints;
				// Adjusted points cached for this view are reused; the adjustment is calculated
				// only for points that have no entry yet.
				if (!GetAdjustedPoints(view, pt, out adjustedPoints))
				{
				    // let the default adjust point overload detemine the check range
					adjustedPoints = Adjustment.AdjustPoint(pt, geometryLines, true);
				}
				totalExitsNumber += adjustedPoints.Count;
				
				allAdjustedExits.Add(adjustedPoints);
				// This returns -1 only while every point so far has no adjusted point; once one
				// point has exits, later points with none do not stop the loop.
				if (totalExitsNumber == 0)
				{
					return -1; // Could not find a valid exit
				}
			}

			// FPOINT3D cannot be used as a key, so we create a key from a MainPoint list
			List<MainPoint> key = new List<MainPoint>();
			ptsUsed.ForEach(pt => key.Add(new MainPoint(pt)));

			SimulexCache entry = s_map[Key(view.Document, view.Id)];
			bool add = entry.AddExits(ptsUsed, allAdjustedExits);
			if (add)
			{
				int numDistanceMaps = CreateOrGetMapNumber(entry);
				// Keys that still point to a reused map number no longer describe its end points
				foreach (List<MainPoint> oldKey in entry.m_distanceMaps.Where(item => item.Value == numDistanceMaps).Select(item => item.Key).ToList())
				{
					entry.m_distanceMaps.Remove(oldKey);
				}
				// Add all the exits from the allAdjustedPoints
				List<int> mapExits = new List<int>();  // it has exit number in the Simulex file                
				
                foreach (List<FPOINT3D> points in allAdjustedExits)
				{
					foreach (FPOINT3D pt in points)
					{
						// The new exit takes the next free index, which is the current exit count,
						// so mapExits holds the Simulex numbers of the exits added for this map.
						int iExit = Simulex.GetNumExits(); // last one will have the number
						EXIT exit = new EXIT("PoT-" + iExit, SmartPathCalculationServer.s_FlagTypeNumMP, pt.X, pt.Y, 0.0f, 0.1f, 0);
						Simulex.AddExit(ref exit, 0); // PoT: exit
						mapExits.Add(iExit);
					}
				}
				// The -1 placeholder set in AddExits is replaced by the real map number, and the
				// exit list is stored under that number.
				entry.m_distanceMaps[key] = numDistanceMaps;
				entry.m_exitNumbers[numDistanceMaps] = mapExits;

				// PoT: start calculating distance map
				ApplicationUtils.AddJournalComment(string.Concat("PoT start CalculateDistanceMap: ", numDistanceMaps));
				mapExits.ForEach(me => ApplicationUtils.AddJournalComment("PoT map exit: " + me));
				// All exits are marked for this map by index, and exits that are not listed are
				// switched off for it.
				bool result = CalculateDistanceMap(view, mapExits, numDistanceMaps);

				// The project is saved right after the calculation so that the SPJ file contains
				// every map that is recorded in the cache.
				if (ApplicationUtils.PreserveSPJ())
				{
					// We must save the SPJ file because we calculated a new distance map
					string spjPath = Get_SPJ_name(s_currentKey.Item1, s_currentKey.Item2);
					ResultsManager.SaveProjectInPath(spjPath);
				}

				if (!result)
				{
					ApplicationUtils.ReportException("GetOrCalculateDistanceMap: Call to CalculateDistanceMap failed.");
				}
				Simulex.SetBuildingMapCalcsDone(true);
				ApplicationUtils.AddJournalComment("PoT end CalculateDistanceMap");

				// PoT path of travel helper
				retVal = numDistanceMaps;
			}
			else
			{
				// An existing key always maps to the number stored when its map was calculated.
				retVal = entry.m_distanceMaps[key]; // will be the distance map we just calculated / used last time
			}

			return retVal;

		}
		/// <summary>
		/// Add a requestedPoint to the validity cache so that we only recalculate valid adjusted point for the same view once
		/// </summary>
		/// <param name="view"></param>
		/// <param name="requestedPoint"></param>
		/// <param name="adjustedPoints"></param>
		/// <returns>True if added to the cache</returns>
		public static bool AddAdjustedPoints(View view, FPOINT3D requestedPoint, List<FPOINT3D> adjustedPoints)
		{
			if (!Contains(view.Document, view.Id))
			{
				ApplicationUtils.ReportException("AddAdjustedPoints: view is not in Simulex cache");
			}

			SimulexCache entry = s_map[Key(view.Document, view.Id)];
			MainPoint key = new MainPoint(requestedPoint);
			// The first adjusted points stored for a point are kept; a later call for the same
			// point returns false and changes nothing.
			if (entry.m_adjustedPointsMap.ContainsKey(key))
			{
				return false;
			}
			entry.m_adjustedPointsMap.Add(key, adjustedPoints);
			return true;
		}

		/// <summary>
		/// If the cache for this view exist, try to get the adjusted points for the given requestedPoint
		/// </summary>
		public static bool GetAdjustedPoints(View view, FPOINT3D requestedPoint, out List<FPOINT3D> adjustedPoints)
		{
			// The out list is always assigned, and an empty list is returned when the view or the
			// point is not cached.
			adjustedPoints = new List<FPOINT3D>(); // return empty list if not found
			Tuple<Document, ElementId> key = Key(view.Document, view.Id);
			if (Contains(key))
			{
				SimulexCache entry = s_map[key];
				MainPoint point = new MainPoint(requestedPoint);
				if (entry.m_adjustedPointsMap.ContainsKey(point))
				{
					adjustedPoints = entry.m_adjustedPointsMap[point];
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Remove the simulex cache entry for the given view
		/// </summary>
		public static void RemoveCache(Document doc, ElementId viewId)
		{
            if (Contains(doc, viewId))
			{
                ApplicationUtils.AddJournalComment("PoT Simulex cache is removed: " + viewId);
                s_map.Remove(Key(doc, viewId));
				// Clearing the current key makes the next AddView treat this view as one that
				// needs a new setup.
				if (IsCurrentView(doc, viewId))
				{
					ResetCurrentView();
				}
                // Also delete the SPJ file, since cache is going to be cleared
                try
                {
                    // The SPJ file is kept when SPJ preservation is on; otherwise it is deleted,
                    // and IO errors are only written to the journal.
                    if (!ApplicationUtils.PreserveSPJ())
                    {
                        System.IO.File.Delete(Get_SPJ_name(doc, viewId));
                    }
                }
                catch(System.IO.IOException ioException)
                {
                    ApplicationUtils.AddJournalComment("PoT Error cleaning SPJ Cache: " + ioException.Message);
                }
			}
		}

		/// <summary>
		/// Clear the end points and distance maps information of the cache entry for the given view
		/// </summary>
		private static void RemoveDistanceMapsInformation(Document doc, ElementId viewId)
		{
			if (Contains(doc, viewId))
			{
				// Need to delete the distance maps but not the exits
				ApplicationUtils.AddJournalComment("PoT Simulex cache end points / distance maps info is removed.");
				SimulexCache entry = s_map[Key(doc, viewId)];
				entry.ClearDistanceMapsInformation();
			}
		}

		/// <summary>
		/// This view's Simulex model is already created
		/// </summary>
		private static void SetCurrentView(View view)
		{
			if (Contains(view.Document, view.Id))
			{
				s_currentKey = Key(view.Document, view.Id);                
			}
			else
			{
				ResetCurrentView();
			}
		}
		private static void ResetCurrentView()
		{
			s_currentKey = Key(null, ElementId.InvalidElementId);
		}

		private static bool IsCurrentView(Document doc, ElementId viewId)
		{
			// doc.Equals is called on the argument, so doc must not be null, while the current key
			// may hold a null document.
			return (doc.Equals(s_currentKey.Item1) && s_currentKey.Item2 == viewId);
		}

		private static string Get_SPJ_name(Document doc, ElementId viewId)
        {
            return SimulexDocUtils.GetPathNameFor(doc, "spj", viewId.ToString());
        }

        private static void ValidateCacheAgainsSimulexModel()
		{
                        
			int number = Simulex.GetNumDistanceMaps();

			if (!Contains(s_currentKey))
			{
				ApplicationUtils.ReportException("ValidateCacheAgainsSimulexModel: no cache data");
			}

			SimulexCache cachedData = s_map[s_currentKey];

			// Map numbers are stored as values, so the highest one must be the map count minus
			// one; map 0 is the empty first map. An entry with no maps has nothing to compare.
			if (cachedData.m_distanceMaps.Count == 0)
			{
				return;
			}
			int max = cachedData.m_distanceMaps.Max(item => item.Value);

			if (max != number - 1)
			{
                ApplicationUtils.ReportException("ValidateCacheAgainsSimulexModel: wrong number of maps");
			}
		}
	}
}
