using System;
using System.Collections;
using System.IO;
using System.Runtime.InteropServices;
using System.Runtime.Serialization.Formatters.Binary;

namespace AppMainPlatform
{
    /// <summary>
    /// Named shared memory blocks shared between the applications (remote terminator, card page,
    /// card buttons). Each block is a NamedMemory holding a length and the bytes written last;
    /// objects travel through it serialized with the BinaryFormatter.
    /// </summary>
    public class SharedMemoryManager
    {
        private static SharedMemoryManager m_singleton;
        private static readonly object m_SyncObject = new object();
        private readonly Hashtable m_Blocks = new Hashtable();

        /// <summary>
        /// Layout of a block: the byte count, then the bytes. A block holds at most its created
        /// size less the count.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        private class Frame
        {
            public int Length;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = MaxSize)]
            public byte[] Data = new byte[MaxSize];
        }
        private const int MaxSize = 4096;

        private class Block : NamedMemory
        {
            public int Size;
            public Block(int size, string name) : base((ulong)Marshal.SizeOf(typeof(Frame)), name) { Size = size; }
            public void Close() { Dispose(true); }
        }

        public static SharedMemoryManager Instance()
        {
            lock (m_SyncObject)
            {
                if (m_singleton == null)
                {
                    m_singleton = new SharedMemoryManager();
                }
                return m_singleton;
            }
        }

        /// <summary>
        /// Creates the block, or opens it when another application created it first.
        /// </summary>
        public bool Create(string name, int size)
        {
            lock (m_SyncObject)
            {
                if (m_Blocks.ContainsKey(name))
                    return true;
                try
                {
                    m_Blocks[name] = new Block(size, name);
                    return true;
                }
                catch (Exception e)
                {
                    LogWrapperPlatform.Instance().EventLogPlatform(LogWrapperPlatform.EventType.Dialog, ToString(), "Create -> " + e.Message);
                    return false;
                }
            }
        }

        public void Delete(string name)
        {
            lock (m_SyncObject)
            {
                Block block = (Block)m_Blocks[name];
                if (block != null)
                {
                    m_Blocks.Remove(name);
                    block.Close();
                }
            }
        }

        public bool Write(string name, byte[] data)
        {
            lock (m_SyncObject)
            {
                Block block = (Block)m_Blocks[name];
                if (block == null || data == null || data.Length + sizeof(int) > Math.Min(block.Size, MaxSize))
                    return false;
                Frame frame = new Frame();
                frame.Length = data.Length;
                Array.Copy(data, frame.Data, data.Length);
                block.WriteStruct(frame);
                return true;
            }
        }

        public bool Read(string name, ref byte[] data)
        {
            lock (m_SyncObject)
            {
                Block block = (Block)m_Blocks[name];
                if (block == null)
                    return false;
                Frame frame = (Frame)block.ReadStruct(typeof(Frame));
                if (frame.Length <= 0 || frame.Length > MaxSize)
                    return false;
                data = new byte[frame.Length];
                Array.Copy(frame.Data, data, frame.Length);
                return true;
            }
        }

        public bool Serialize(object obj, ref byte[] data)
        {
            try
            {
                using (MemoryStream stream = new MemoryStream())
                {
                    new BinaryFormatter().Serialize(stream, obj);
                    data = stream.ToArray();
                }
                return true;
            }
            catch (Exception e)
            {
                LogWrapperPlatform.Instance().EventLogPlatform(LogWrapperPlatform.EventType.Dialog, ToString(), "Serialize -> " + e.Message);
                return false;
            }
        }

        public bool Deserialize(byte[] data, ref object obj)
        {
            try
            {
                using (MemoryStream stream = new MemoryStream(data))
                {
                    obj = new BinaryFormatter().Deserialize(stream);
                }
                return true;
            }
            catch (Exception e)
            {
                LogWrapperPlatform.Instance().EventLogPlatform(LogWrapperPlatform.EventType.Dialog, ToString(), "Deserialize -> " + e.Message);
                return false;
            }
        }
    }
}
