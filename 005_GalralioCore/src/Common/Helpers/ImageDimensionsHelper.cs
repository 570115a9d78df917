/*
 * Reads an image's width and height from a stream without decoding pixels. GetDimensions reads up
 * to 16 leading bytes and tries each signature from GetDecoders in order. On the first signature
 * that is a prefix, it positions the reader just past that signature and hands it to the paired
 * decoder. The decoders read big-endian values through ReadEndian, or little-endian values through
 * BinaryReader. Input that matches no signature throws ArgumentException.
 */
using System;
using System.IO;
using System.Linq;

namespace Galralio.Core.Common.Helpers
{
    public class ImageDimensionsHelper
    {
        private const byte MaxMagicBytesLength = 16;
        private const string ErrorMessage = "Could not recognise image format.";

        private static (byte[] magicBytes, Func<BinaryReader, (int width, int height)> dimensionsDecoderFunc)[] GetDecoders()
        {
            return new (byte[] magicBytes, Func<BinaryReader, (int width, int height)> dimensionsDecoderFunc) []
            {
                (new byte[] { 0xFF, 0xD8 }, DecodeJpg),
                (new byte[] { 0x42, 0x4D }, DecodeBmp),
                (new byte[] { 0x47, 0x49, 0x46, 0x38, 0x37, 0x61 }, DecodeGif),
                (new byte[] { 0x47, 0x49, 0x46, 0x38, 0x39, 0x61 }, DecodeGif),
                (new byte[] {
                    0x89, 0x50, 0x4E, 0x47, 0x0D,
                    0x0A, 0x1A, 0x0A, 0x00, 0x00,
                    0x00, 0x0D, 0x49, 0x48, 0x44, 0x52
                }, DecodePng)
            };
        }

        public static (int width, int height) GetDimensions(BinaryReader binaryReader)
        {
            // Near the end of a stream this can return fewer than 16 bytes, and StartsWith then
            // rejects any signature longer than what was read.
            var magicBytes = binaryReader.ReadBytes(MaxMagicBytesLength);
            foreach (var (magicBytes1, dimensionsDecoderFunc) in GetDecoders())
            {
                if (StartsWith(magicBytes, magicBytes1))
                {
                    // After a 16-byte signature the reader already sits right after it. Shorter
                    // signatures seek back to their own length from the start, so the stream must
                    // be seekable and the image must begin at offset 0.
                    if (magicBytes1.Length != MaxMagicBytesLength)
                        binaryReader.BaseStream.Seek(magicBytes1.Length, SeekOrigin.Begin);

                    return dimensionsDecoderFunc(binaryReader);
                }
            }

            throw new ArgumentException(ErrorMessage);
        }

        private static (int width, int height) DecodeGif(BinaryReader binaryReader)
        {
            // BinaryReader reads little-endian 16-bit values, and each one is widened to int.
            var width = binaryReader.ReadInt16();
            var height = binaryReader.ReadInt16();
            return (width, height);
        }

        private static (int width, int height) DecodePng(BinaryReader binaryReader)
        {
            // Both values are read big-endian, straight after the 16-byte signature.
            var width = ReadEndianInt32(binaryReader);
            var height = ReadEndianInt32(binaryReader);
            return (width, height);
        }

        private static (int width, int height) DecodeBmp(BinaryReader binaryReader)
        {
            // The reader is at offset 2 after the signature, so skipping 16 more puts it at 18
            // before the two little-endian 32-bit reads.
            binaryReader.BaseStream.Seek(MaxMagicBytesLength, SeekOrigin.Current);
            var width = binaryReader.ReadInt32();
            var height = binaryReader.ReadInt32();
            return (width, height);
        }

        private static (int width, int height) DecodeJpg(BinaryReader binaryReader)
        {
            // Each segment must start with 0xff. Any other byte ends the loop and throws.
            while (binaryReader.ReadByte() == 0xff)
            {
                var marker = binaryReader.ReadByte();
                var chunkLength = ReadEndianUInt16(binaryReader);

                // Only these two markers carry the size. One byte is skipped, then height is read
                // before width, both big-endian.
                if (marker == 0xc0 || marker == 0xc2)
                {
                    binaryReader.BaseStream.Seek(1, SeekOrigin.Current);
                    var height = ReadEndianUInt16(binaryReader);
                    var width = ReadEndianUInt16(binaryReader);
                    return (width, height);
                }

                // The segment length includes its own two bytes, so a length of 16 skips 14 more
                // to reach the next segment.
                binaryReader.BaseStream.Seek(chunkLength - 2, SeekOrigin.Current);
            }

            throw new ArgumentException(ErrorMessage);
        }

        private static ushort ReadEndianUInt16(BinaryReader binaryReader)
        {
            return ReadEndian(binaryReader, 2, bytes => BitConverter.ToUInt16(bytes, 0));
        }

        private static int ReadEndianInt32(BinaryReader binaryReader)
        {
            return ReadEndian(binaryReader, 4, bytes => BitConverter.ToInt32(bytes, 0));
        }

        /// <summary>
        /// Bytes are stored back to front, so BitConverter yields the big-endian value on a
        /// little-endian host; bytes 0x01 0x02 become 0x0102, which is 258.
        /// </summary>
        private static T ReadEndian<T>(BinaryReader binaryReader, byte size, Func<byte[], T> convertFunc)
        {
            var bytes = new byte[size];
            for (byte i = 0; i < size; i++)
                bytes[size - 1 - i] = binaryReader.ReadByte();
            return convertFunc(bytes);
        }

        private static bool StartsWith(byte[] source, byte[] pattern)
        {
            if (source.Length < pattern.Length)
                return false;

            // True when every pattern byte equals the source byte at the same index.
            return !pattern.Where((t, i) => source[i] != t).Any();
        }
    }
}
