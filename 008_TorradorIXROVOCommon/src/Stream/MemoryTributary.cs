using System;
using System.Collections.Generic;
using System.IO;

namespace Torrador.IXROVO.Common.Stream
{
    /// <summary>
    /// An in-memory stream that keeps its data in blocks of 64 KiB instead of one array, so large
    /// contents need no single large buffer.
    /// </summary>
    public class MemoryTributary : System.IO.Stream
    {
        private const int BlockSize = 65536;

        private readonly List<byte[]> _blocks = new List<byte[]>();
        private long _length;
        private long _position;

        public MemoryTributary()
        {
        }

        public MemoryTributary(byte[] source)
        {
            Write(source, 0, source.Length);
            _position = 0;
        }

        public override bool CanRead => true;

        public override bool CanSeek => true;

        public override bool CanWrite => true;

        public override long Length => _length;

        public override long Position
        {
            get => _position;
            set => _position = value < 0 ? throw new ArgumentOutOfRangeException(nameof(value)) : value;
        }

        public override void Flush()
        {
        }

        public override int Read(byte[] buffer, int offset, int count)
        {
            var read = 0;
            while (read < count && _position < _length)
            {
                var block = _blocks[(int)(_position / BlockSize)];
                var blockOffset = (int)(_position % BlockSize);
                var chunk = (int)Math.Min(Math.Min(count - read, BlockSize - blockOffset), _length - _position);
                Buffer.BlockCopy(block, blockOffset, buffer, offset + read, chunk);
                read += chunk;
                _position += chunk;
            }

            return read;
        }

        public override void Write(byte[] buffer, int offset, int count)
        {
            var end = _position + count;
            EnsureCapacity(end);

            var written = 0;
            while (written < count)
            {
                var block = _blocks[(int)(_position / BlockSize)];
                var blockOffset = (int)(_position % BlockSize);
                var chunk = Math.Min(count - written, BlockSize - blockOffset);
                Buffer.BlockCopy(buffer, offset + written, block, blockOffset, chunk);
                written += chunk;
                _position += chunk;
            }

            _length = Math.Max(_length, end);
        }

        public override long Seek(long offset, SeekOrigin origin)
        {
            Position = origin switch
            {
                SeekOrigin.Begin => offset,
                SeekOrigin.Current => _position + offset,
                _ => _length + offset,
            };
            return _position;
        }

        public override void SetLength(long value)
        {
            EnsureCapacity(value);
            _length = value;
            _position = Math.Min(_position, value);
        }

        private void EnsureCapacity(long length)
        {
            while ((long)_blocks.Count * BlockSize < length)
            {
                _blocks.Add(new byte[BlockSize]);
            }
        }
    }
}
