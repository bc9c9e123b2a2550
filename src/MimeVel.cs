/*
 * Wraps a native I/O board library with static methods that read input ports, set output ports and
 * switch lights. Each public method passes its arguments to one native entry point and returns
 * that call's success flag. The class keeps no state of its own, so any device connection lives in
 * the native library. GetInputSignal and the array overload of SetOutputSignal do extra work
 * before or after their native call.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace MimeVel
{
    public class MimeVel
    {
        #region IO板
        #region DLL导入
        private const string dllfilename = "SysaLixIO.dll";

        /// <summary>
        /// Each native function returns a one-byte boolean, and the I1 return marshaling makes the
        /// runtime read exactly that byte as the result.
        /// </summary>
        [DllImport(dllfilename, EntryPoint = "OpenDevice", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        protected static extern bool DLL_OpenDevice(string ComStr, int BaudRate);

        [DllImport(dllfilename, EntryPoint = "CloseDevice", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        protected static extern bool DLL_CloseDevice();

        [DllImport(dllfilename, EntryPoint = "GetInputSignal", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        protected static extern bool DLL_GetInputSignal(int port, ref int value);

        [DllImport(dllfilename, EntryPoint = "GetAllInputSignal", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        protected static extern bool DLL_GetAllInputSignal(int[] buffer, ref int len);

        [DllImport(dllfilename, EntryPoint = "GetInputOutputSignal", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        protected static extern bool DLL_GetInputOutputSignal(int[] inputBuffer, ref int inputLen, int[] outputBuffer, ref int outputLen);

        [DllImport(dllfilename, EntryPoint = "SetOutputSignal", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        protected static extern bool DLL_SetOutputSignal(int port, int value);

        [DllImport(dllfilename, EntryPoint = "SetAllOutputSignal", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        protected static extern bool DLL_SetAllOutputSignal(int[] ports, int[] values, int len);

        [DllImport(dllfilename, EntryPoint = "SetLight", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        protected static extern bool DLL_SetLight(int port, int value);

        [DllImport(dllfilename, EntryPoint = "CloseLight", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        protected static extern bool DLL_CloseLight(int port);



        #endregion

        public static bool OpenDevice()
        {
            // Opens the board with the fixed defaults COM6 at 115200 baud.
            return OpenDevice("COM6", 115200);
        }

        public static bool OpenDevice(string com,int baudRate)
        {
            return DLL_OpenDevice(com, baudRate);
        }

        public static bool CloseDevice() { return DLL_CloseDevice(); }

        //获取某个端口的输入信号
        public static bool GetInputSignal(int port, ref int value)
        {
            // Reads every input through the bulk native call rather than the single-port one, into
            // a 256-slot buffer.
            int[] buffer = new int[256];
            int len = 0;
            // Starts len at 0 and uses it afterwards as the number of valid slots, so the native
            // call is relied on to write the input count back through the reference.
            bool res = DLL_GetAllInputSignal(buffer,ref len);
            // Fails only when the port is outside the reported count. For example, with 16 inputs
            // reported, port 20 returns false with value -1.
            if (port < len) { value = buffer[port]; }
            else { res = false;value = -1; }

            return res;            
        }
        //获取所有输入端口信号
        public static bool GetAllInputSignal(int[] buffer, ref int len)
        {
            // Passes the caller's buffer and len straight to the native call, so len can come back
            // changed.
            return DLL_GetAllInputSignal(buffer,ref len);
        }
        //获取input 和output
        public static bool GetInputOutputSignal(int[] inputBuffer, ref int inputLen, int[] outputBuffer, ref int outputLen)
        {
            return DLL_GetInputOutputSignal(inputBuffer, ref inputLen, outputBuffer, ref outputLen);
        }
        //设置某个端口的信号
        public static bool SetOutputSignal(int port,int value)
        {
            return DLL_SetOutputSignal(port, value);
        }
        public static bool SetOutputSignal(int[] ports,int[] values)
        {
            // Sends only as many pairs as the shorter array holds. With 4 ports and 3 values, only
            // the first 3 ports are set.
            return DLL_SetAllOutputSignal(ports,values,Math.Min(ports.Length,values.Length));
        }
        public static bool SetLight(int port,int value)
        {
            return DLL_SetLight(port, value);
        }
        public static bool CloseLight(int port)
        {
            return DLL_CloseLight(port);
        }
        #endregion
    }
}
