/*
 * Parses an Unreal Engine 4 package header from a file read wholly into memory. It checks the
 * magic number, then reads header values at fixed offsets with BitConverter, then walks the name
 * table entry by entry. Each entry's end is found from its name's terminator, not from its stored
 * length. The offset after the last entry is kept in UnknownDataOffset.
 */
using System;
using System.IO;
using System.Text;
using Tekken7Toolkit.Types;

namespace Tekken7Toolkit.IO
{
    /// <summary>
    /// The header and name table of an Unreal Engine 4 package.
    /// </summary>
    public class UassetFile
    {
        public const uint MAGIC = 0x9E2A83C1;

        public string FileName { get; private set; }
        // Key is the offset the version is read from, Value the version.
        public DataPair<uint, uint> Version { get; private set; }
        public string PackageGroup { get; private set; }
        public uint FileSize1 { get; private set; }
        public uint FileSize2 { get; private set; }
        public uint FileSize3 { get; private set; }
        public uint FileSize4 { get; private set; }
        public uint FileSize5 { get; private set; }
        public uint FileSize6 { get; private set; }
        public uint FileSize7 { get; private set; }
        public UassetCollection[] Collections { get; private set; }
        // The offset just after the last collection.
        public uint UnknownDataOffset { get; private set; }

        public UassetFile(string filePath)
        {
            byte[] data = File.ReadAllBytes(filePath);
            FileName = Path.GetFileName(filePath);

            // A file whose magic differs from MAGIC is rejected before any other field is read.
            if (Extensions.GetMagicNumber(data) != MAGIC)
                throw new InvalidDataException(FileName + " is not a uasset file.");

            Version = new DataPair<uint, uint>(0x04, BitConverter.ToUInt32(data, 0x04));
            FileSize1 = BitConverter.ToUInt32(data, 0x18);
            PackageGroup = Encoding.ASCII.GetString(Extensions.ReadUntilTerminationAndGetEndOffset(data, 0x20).Key);
            FileSize2 = BitConverter.ToUInt32(data, 0x3D);
            FileSize3 = BitConverter.ToUInt32(data, 0x45);
            FileSize4 = BitConverter.ToUInt32(data, 0x51);
            FileSize5 = BitConverter.ToUInt32(data, 0xA1);
            FileSize6 = BitConverter.ToUInt32(data, 0xA5);
            FileSize7 = BitConverter.ToUInt32(data, 0xB9);

            // The header holds the table's entry count and start offset. A count of zero gives an
            // empty array and leaves UnknownDataOffset at the table start.
            uint count = BitConverter.ToUInt32(data, 0x29);
            uint offset = BitConverter.ToUInt32(data, 0x2D);
            Collections = new UassetCollection[count];
            for (uint i = 0; i < count; i++)
            {
                // An entry is a 4-byte length, the name up to its terminator, and then a 4-byte
                // value at name.Value, the offset just past the terminator. For example, an entry
                // at 0xC0 holding "Mesh" has its name at 0xC4, its value at 0xC9, and the next
                // entry at 0xCD.
                var name = Extensions.ReadUntilTerminationAndGetEndOffset(data, offset + 4);
                Collections[i] = new UassetCollection
                {
                    Length = BitConverter.ToUInt32(data, (int)offset),
                    Name = Encoding.ASCII.GetString(name.Key),
                    Unk = BitConverter.ToUInt32(data, (int)name.Value),
                    Offset = offset,
                };
                // The next entry starts right after the 4-byte value; the stored Length is never
                // used to advance.
                offset = name.Value + 4;
            }
            UnknownDataOffset = offset;
        }
    }
}
