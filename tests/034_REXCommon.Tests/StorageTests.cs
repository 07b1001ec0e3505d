/*
 * Checks how module data is kept. Binary writer content is turned into base64 strings and back,
 * text that is not base64 is refused, and a serializable data class is read back while another
 * stored type is not. A schema class is saved on a host element, loaded into a new instance and
 * removed. Each test writes through a REX.Common serialization or schema call and reads back
 * through the matching one, so reads must follow the order of the writes.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.ExtensibleStorage;
using REX.Common;
using REX.Common.Revit.Storage;
using Xunit;

namespace REXCommon.Tests
{
    /// <summary>
    /// The attribute carries an identifier string and a name; the three marked properties below are
    /// the fields the test expects to come back from the element.
    /// </summary>
    [REXSchema("6a3d1f52-8c1e-4d7a-9b43-2f0a5c7e9d11", "BeamNote")]
    public class BeamNote : REXSchemaClass
    {
        /// <summary>
        /// The load test creates an empty instance through this constructor and then fills it from
        /// the element.
        /// </summary>
        public BeamNote() { }

        [REXSchemaProperty]
        public string Text { get; set; }

        /// <summary>
        /// For a list the attribute names its element type; for the map below it names the key
        /// type, then the value type.
        /// </summary>
        [REXSchemaProperty(typeof(int))]
        public IList<int> Marks { get; set; }

        [REXSchemaProperty(typeof(string), typeof(double))]
        public IDictionary<string, double> Loads { get; set; }
    }

    /// <summary>A module's data class, kept with the system serializer.</summary>
    [Serializable]
    public class BeamData : REXExtensionDataSerializable
    {
        public string Name;
        public List<int> Marks;

        public BeamData() { }

        /// <summary>
        /// This is the read side of custom serialization: it must ask for the same keys, Name and
        /// Marks, that GetObjectData adds, or reading throws on the missing entry.
        /// </summary>
        protected BeamData(SerializationInfo info, StreamingContext ctx)
        {
            Name = info.GetString("Name");
            Marks = (List<int>)info.GetValue("Marks", typeof(List<int>));
        }

        public override void GetObjectData(SerializationInfo info, StreamingContext ctx)
        {
            info.AddValue("Name", Name);
            info.AddValue("Marks", Marks);
        }
    }

    /// <summary>A model opened by the host stand-in (no add-ins).</summary>
    internal static class HostModel
    {
        public static Document Open(string model)
        {
            // A fresh temp folder per call keeps the model, journal and add-in folders of separate
            // tests apart, and it holds no manifest.
            string dir = Path.Combine(Path.GetTempPath(), "rexc-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            string path = Path.Combine(dir, "model.txt");
            File.WriteAllText(path, model);
            Host.Session session = new Host.Session(new Host.Options { AddInsFolder = dir, UserAddInsFolder = dir, JournalPath = Path.Combine(dir, "journal.txt") });
            session.Start();
            // Opening must come after Start; the Document returned is the model just opened.
            session.OpenModel(path);
            return session.Document;
        }
    }

    public class StorageTests
    {
        // A module's data goes into strings (base64 of its binary stream) and comes back unchanged.
        [Fact]
        public void Binary_data_round_trips_through_strings()
        {
            BinaryWriter writer = REXSerialization.CreateBinaryWriter();
            writer.Write("beam B1");
            writer.Write(12.5);
            // SaveToString fills this array through ref, so it can start as null.
            string[] strings = null;
            Assert.True(REXSerialization.SaveToString(ref strings, writer));

            BinaryReader reader = null;
            // Reads follow the write order: the string first, then the double.
            Assert.True(REXSerialization.LoadFromString(ref strings, ref reader));
            Assert.Equal("beam B1", reader.ReadString());
            Assert.Equal(12.5, reader.ReadDouble());
        }

        [Fact]
        public void Text_that_is_no_base64_does_not_load()
        {
            // '*' is not a base64 character, so decoding fails and the reader stays null.
            string[] strings = { "not*base64" };
            BinaryReader reader = null;
            Assert.False(REXSerialization.LoadFromString(ref strings, ref reader));
            Assert.Null(reader);
        }

        // A data class comes back from the stored data; data that names any other type is not read.
        [Fact]
        public void Stored_data_class_is_read_back_and_no_other_type()
        {
            BinaryWriter writer = REXSerialization.CreateBinaryWriter();
            Assert.True(REXSerialization.Serialize(writer, new BeamData { Name = "B1", Marks = new List<int> { 3, 5 } }));
            // A second object, of a type that is not a module data class, follows the BeamData in
            // the same stream.
            Assert.True(REXSerialization.Serialize(writer, new FileInfo("beam.txt")));
            string[] strings = null;
            Assert.True(REXSerialization.SaveToString(ref strings, writer));

            BinaryReader reader = null;
            Assert.True(REXSerialization.LoadFromString(ref strings, ref reader));
            BeamData read = Assert.IsType<BeamData>(REXSerialization.Deserialize(reader));
            Assert.Equal("B1", read.Name);
            Assert.Equal(new[] { 3, 5 }, read.Marks);
            // The second Deserialize reaches the FileInfo entry and yields null instead of the
            // object.
            Assert.Null(REXSerialization.Deserialize(reader));
        }

        // A schema class is saved on a host element (simple, array and map fields) and read back.
        [Fact]
        public void Schema_class_is_saved_on_an_element_and_read_back()
        {
            // The model line's first field, 7, is the element id looked up here, and OST_Walls is
            // its category.
            Element wall = HostModel.Open("7 | OST_Walls | W1 | | | pt 0,0,0\n").GetElement(new ElementId(7L));
            BeamNote note = new BeamNote { Text = "check", Marks = new List<int> { 3, 5 }, Loads = new Dictionary<string, double> { { "G", 2.5 } } };
            Assert.True(note.Save(wall));

            BeamNote read = new BeamNote();
            Assert.True(read.Load(wall));
            Assert.Equal("check", read.Text);
            Assert.Equal(new[] { 3, 5 }, read.Marks);
            Assert.Equal(2.5, read.Loads["G"]);

            // After Remove, a fresh instance finds nothing on the element, so Load reports false.
            Assert.True(read.Remove(wall));
            Assert.False(new BeamNote().Load(wall));
        }
    }
}
