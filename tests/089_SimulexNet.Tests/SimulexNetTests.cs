/*
 * Tests for the path building and saving in ResultsManager and for the unit conversions in Util.
 * The results folder is static state set by SetResultsFolder, so each test sets it before use.
 */
using System.IO;
using SimulexNet;
using Xunit;

namespace SimulexNet.Tests
{
    public class SimulexNetTests
    {
        [Fact]
        public void GetPathNameForJoinsResultsFolderNameSuffixAndExtension()
        {
            string folder = Path.GetTempPath();
            ResultsManager.SetResultsFolder(folder);

            // Without the last flag, the name is the id, "_" and the suffix; with true, the
            // display name is used and an empty suffix adds nothing.
            Assert.Equal(Path.Combine(folder, "guid-1_r1.smx"), ResultsManager.GetPathNameFor("guid-1", "Level 1", "smx", "r1"));
            Assert.Equal(Path.Combine(folder, "Level 1.smx"), ResultsManager.GetPathNameFor("guid-1", "Level 1", "smx", "", true));
        }

        [Fact]
        public void FailedSaveOverAnExistingProjectKeepsTheOldFile()
        {
            string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(folder);
            ResultsManager.SetResultsFolder(folder);
            string project = Path.Combine(folder, "view.spj");
            File.WriteAllText(project, "last good project");

            // the simulation engine is not there, so its save fails
            Assert.ThrowsAny<System.Exception>(() => ResultsManager.SaveProjectInPath(project));

            Assert.Equal("last good project", File.ReadAllText(project));
            Directory.Delete(folder, true);
        }

        [Fact]
        public void UtilConvertsUnitsAndTagsFloorPlanes()
        {
            // 10 feet is 3.048 meters, and 1 meter is about 3.28084 feet; both are compared to
            // four decimal places.
            Assert.Equal(3.048f, Util.GetValInMeters(10.0), 4);
            Assert.Equal(3.28084f, Util.GetValInFeet(1.0), 4);
            Assert.Equal(4099, Util.FloorTypeNumMP(3));
        }
    }
}
