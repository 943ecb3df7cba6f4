/*
 * Round-trips data through the helper, binary and XML serializers and pins down how each behaves
 * on null, blank or mismatched input. Note and NoteCopy have the same single field, so a binder
 * that swaps one for the other shows whether type mapping is honoured. NewSegment and
 * AssertSameSegment give every test the same fixed segment and the same field-by-field comparison.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization;
using Rung.Common;
using Rung.Data;
using Rung.Data.Serialization;
using Rung.Net;
using Xunit;

namespace Rung.Tests
{
    public class SerializationTests
    {
        [Serializable]
        public class Note
        {
            public string Text;
        }

        [Serializable]
        public class NoteCopy
        {
            public string Text;
        }

        private class CopyBinder : SerializationBinder
        {
            public override Type BindToType(string assemblyName, string typeName)
            {
                // Only the nested Note, whose full name is Rung.Tests.SerializationTests+Note, is
                // mapped to NoteCopy; every other name gets null.
                return typeName == typeof(Note).FullName ? typeof(NoteCopy) : null;
            }
        }

        private static DataSegment NewSegment()
        {
            return new DataSegment { Id = Guid.NewGuid(), Index = 3, Type = DataSegmentType.NetRequest, Data = new byte[] { 1, 2, 250 } };
        }

        private static void AssertSameSegment(DataSegment expected, DataSegment actual)
        {
            Assert.Equal(expected.Id, actual.Id);
            Assert.Equal(expected.Index, actual.Index);
            Assert.Equal(expected.Type, actual.Type);
            Assert.Equal(expected.Data, actual.Data);
        }

        [Fact]
        public void SerializeHelperSavesToANewFolderAndReadsBack()
        {
            // A folder named by a fresh GUID cannot exist yet, so the save must create the missing
            // directory; the folder is removed again at the end.
            string folder = Path.Combine(Path.GetTempPath(), "Rung.Tests", Guid.NewGuid().ToString());
            string fileName = Path.Combine(folder, "note.bin");
            SerializeHelper.Serialize(new Note { Text = "saved" }, fileName);

            Assert.Equal("saved", SerializeHelper.DeSerialize<Note>(fileName).Text);
            // Reading the file as the wrong type is expected to give null rather than throw, until
            // the binder maps the stored type.
            Assert.Null(SerializeHelper.DeSerialize<NoteCopy>(fileName));
            Assert.Equal("saved", SerializeHelper.DeSerialize<NoteCopy>(fileName, new CopyBinder()).Text);
            Directory.Delete(folder, true);
        }

        [Fact]
        public void BinarySerializerRoundTripsASegment()
        {
            DataSegment segment = NewSegment();
            byte[] bytes = BinarySerializer.Serialize(segment);

            AssertSameSegment(segment, (DataSegment)BinarySerializer.Deserialize(bytes));
            AssertSameSegment(segment, BinarySerializer.Deserialize<DataSegment>(bytes));
            // Null input on either side is expected to pass straight through as null.
            Assert.Null(BinarySerializer.Serialize(null));
            Assert.Null(BinarySerializer.Deserialize(null));
            Assert.Null(BinarySerializer.Deserialize<DataSegment>(null));
        }

        [Fact]
        public void XmlSerializerRoundTripsASegment()
        {
            DataSegment segment = NewSegment();
            string xml = XmlSerializer.Serialize(segment);

            Assert.Contains("<Type>NetRequest</Type>", xml);
            AssertSameSegment(segment, XmlSerializer.Deserialize<DataSegment>(xml));
        }

        [Fact]
        public void XmlSerializerReadsAnyTypeAndFailsQuietly()
        {
            string xml = "<anyType xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\" xsi:type=\"xsd:int\">42</anyType>";

            // The untyped overload reads the xsi:type attribute and returns a boxed int, while
            // blank text, a DataSegment document and a dictionary all end in null or an empty
            // string instead of an exception.
            Assert.Equal(42, XmlSerializer.Deserialize(xml));
            Assert.Null(XmlSerializer.Deserialize(" "));
            Assert.Null(XmlSerializer.Deserialize(XmlSerializer.Serialize(NewSegment())));
            Assert.Null(XmlSerializer.Deserialize<DataSegment>("  "));
            Assert.Equal("", XmlSerializer.Serialize(new Dictionary<string, int>()));
        }
    }
}
