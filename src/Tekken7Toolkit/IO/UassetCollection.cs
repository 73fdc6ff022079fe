namespace Tekken7Toolkit.IO
{
    /// <summary>
    /// An entry of the uasset name table.
    /// </summary>
    public class UassetCollection
    {
        // The name's length with its null terminator.
        public uint Length { get; set; }
        public string Name { get; set; }
        public uint Unk { get; set; }
        // Where the entry starts in the file.
        public uint Offset { get; set; }
    }
}
