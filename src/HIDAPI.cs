using System;
using System.Runtime.InteropServices;

namespace Zalrorex
{
	/// <summary>
	/// List of bindings for libhidapi.
	/// </summary>
	public sealed class HIDAPI
	{
		private HIDAPI()
		{
		}
		/// <summary>
		/// Initialize this instance.
		/// </summary>
		/// <returns>The hid init.</returns>
		[DllImport("hidapi.dll", EntryPoint = "hid_init", CallingConvention = CallingConvention.Cdecl)]
		public static extern int hidInit();
		/// <summary>
		/// Exit this instance.
		/// </summary>
		/// <returns></returns>
		[DllImport("hidapi.dll", EntryPoint = "hid_exit", CallingConvention = CallingConvention.Cdecl)]
		public static extern int hidExit();
		/// <summary>
		/// Enumerate the specified vendorId and productId.
		/// </summary>
		/// <param name="vendorId">Vendor identifier.</param>
		/// <param name="productId">Product identifier.</param>
		[DllImport("hidapi.dll", EntryPoint = "hid_enumerate", CallingConvention = CallingConvention.Cdecl)]
		public static extern IntPtr hidEnumerate(
			ushort vendorId, ushort productId);
		/// <summary>
		/// Free the enumeration.
		/// </summary>
		/// <param name="devs">Devs.</param>
		[DllImport("hidapi.dll", EntryPoint = "hid_free_enumeration", CallingConvention = CallingConvention.Cdecl)]
		public static extern void hidFreeEnumeration(
			[In] IntPtr devs);
		/// <summary>
		/// Hs the id open.
		/// </summary>
		/// <returns>The id open.</returns>
		/// <param name="vendorId">Vendor identifier.</param>
		/// <param name="productId">Product identifier.</param>
		/// <param name="serialNumber">Serial number.</param>
		[DllImport("hidapi.dll", EntryPoint = "hid_open", CallingConvention = CallingConvention.Cdecl,
			CharSet = CharSet.Auto)]
		public static extern IntPtr hidOpen(
			ushort vendorId, ushort productId,
			string serialNumber);
		/// <summary>
		/// Hs the id open path.
		/// </summary>
		/// <returns>The id open path.</returns>
		/// <param name="path">Path.</param>
		[DllImport("hidapi.dll", EntryPoint = "hid_open_path", CallingConvention = CallingConvention.Cdecl,
			CharSet = CharSet.Auto)]
		public static extern IntPtr hidOpenPath(
			[MarshalAs(UnmanagedType.LPStr)] string path);
		/// <summary>
		/// Hs the index write.
		/// </summary>
		/// <returns>The index write.</returns>
		/// <param name="device">Device.</param>
		/// <param name="data">Data.</param>
		/// <param name="length">Length.</param>
		[DllImport("hidapi.dll", EntryPoint = "hid_write", CallingConvention = CallingConvention.Cdecl)]
		public static extern int hidWrite(
			IntPtr device, [In] byte[] data, int length);
		/// <summary>
		/// Hs the id read timeout.
		/// </summary>
		/// <returns>The id read timeout.</returns>
		/// <param name="device">Device.</param>
		/// <param name="data">Data.</param>
		/// <param name="length">Length.</param>
		/// <param name="milliseconds">Milliseconds.</param>
		[DllImport("hidapi.dll", EntryPoint = "hid_read_timeout", CallingConvention = CallingConvention.Cdecl)]
		public static extern int hidReadTimeout(
			IntPtr device, [Out] byte[] data, int length, int milliseconds);
		/// <summary>
		/// Hs the id read.
		/// </summary>
		/// <returns>The id read.</returns>
		/// <param name="device">Device.</param>
		/// <param name="data">Data.</param>
		/// <param name="length">The maximum number of bytes to be read.</param>
		[DllImport("hidapi.dll", EntryPoint = "hid_read", CallingConvention = CallingConvention.Cdecl)]
		public static extern int hidRead(
			IntPtr device, [Out] byte[] data, int length);
		/// <summary>
		/// Hs the id set nonblocking.
		/// </summary>
		/// <returns>The id set nonblocking.</returns>
		/// <param name="device">Device.</param>
		/// <param name="nonBlock">Non block.</param>
		[DllImport("hidapi.dll", EntryPoint = "hid_set_nonblocking", CallingConvention = CallingConvention.Cdecl)]
		public static extern int hidSetNonblocking(IntPtr device, int nonBlock);
		/// <summary>
		/// Hs the id send feature report.
		/// </summary>
		/// <returns>The id send feature report.</returns>
		/// <param name="device">Device.</param>
		/// <param name="data">Data.</param>
		/// <param name="length">The maximum number of bytes to be written.</param>
		[DllImport("hidapi.dll", EntryPoint = "hid_send_feature_report", CallingConvention = CallingConvention.Cdecl)]
		public static extern int hidSendFeatureReport(
			IntPtr device, [In] byte[] data, int length);
		/// <summary>
		/// Hs the id get feature report.
		/// </summary>
		/// <returns>The id get feature report.</returns>
		/// <param name="device">Device.</param>
		/// <param name="data">Data.</param>
		/// <param name="length">The maximum number of bytes to be read.</param>
		[DllImport("hidapi.dll", EntryPoint = "hid_get_feature_report", CallingConvention = CallingConvention.Cdecl)]
		public static extern int hidGetFeatureReport(
			IntPtr device, [Out] byte[] data, int length);
		/// <summary>
		/// Close the device.
		/// </summary>
		/// <param name="device">Device.</param>
		[DllImport("hidapi.dll", EntryPoint = "hid_close", CallingConvention = CallingConvention.Cdecl)]
		public static extern void hidClose(IntPtr device);
		/// <summary>
		/// Hs the id get manufacturer string.
		/// </summary>
		/// <returns>The id get manufacturer string.</returns>
		/// <param name="device">Device.</param>
		/// <param name="str">String.</param>
		/// <param name="maxLen">Max length.</param>
		[DllImport("hidapi.dll", EntryPoint = "hid_get_manufacturer_string", CallingConvention = CallingConvention.Cdecl,
			CharSet = CharSet.Unicode)]
		public static extern int hidGetManufacturerString(
			IntPtr device, [Out] System.Text.StringBuilder str, int maxLen);
		/// <summary>
		/// Hs the id get product string.
		/// </summary>
		/// <returns>The id get product string.</returns>
		/// <param name="device">Device.</param>
		/// <param name="str">String.</param>
		/// <param name="maxLen">Max length.</param>
		[DllImport("hidapi.dll", EntryPoint = "hid_get_product_string", CallingConvention = CallingConvention.Cdecl,
			CharSet = CharSet.Unicode)]
		public static extern int hidGetProductString(
			IntPtr device, [Out] System.Text.StringBuilder str, int maxLen);
		/// <summary>
		/// Hs the id get serial number string.
		/// </summary>
		/// <returns>The id get serial number string.</returns>
		/// <param name="device">Device.</param>
		/// <param name="str">String.</param>
		/// <param name="maxLen">Max length.</param>
		[DllImport("hidapi.dll", EntryPoint = "hid_get_serial_number_string", CallingConvention = CallingConvention.Cdecl,
			CharSet = CharSet.Unicode)]
		public static extern int hidGetSerialNumberString(
			IntPtr device, [Out] System.Text.StringBuilder str, int maxLen);
		/// <summary>
		/// Hs the id get indexed string.
		/// </summary>
		/// <returns>The id get indexed string.</returns>
		/// <param name="device">Device.</param>
		/// <param name="stringIndex">String index.</param>
		/// <param name="str">String.</param>
		/// <param name="maxLen">Max length.</param>
		[DllImport("hidapi.dll", EntryPoint = "hid_get_indexed_string", CallingConvention = CallingConvention.Cdecl,
			CharSet = CharSet.Unicode)]
		public static extern int hidGetIndexedString(
			IntPtr device, int stringIndex, [Out] System.Text.StringBuilder str, int maxLen);
		/// <summary>
		/// Hs the id error.
		/// </summary>
		/// <returns>The id error: a wide string that the library owns, for Marshal.PtrToStringUni; it is not freed here.</returns>
		/// <param name="device">Device.</param>
		[DllImport("hidapi.dll", EntryPoint = "hid_error", CallingConvention = CallingConvention.Cdecl)]
		public static extern IntPtr hidError(IntPtr device);

		/// <summary>
		/// Mirrors the native hid_device_info node. Field order and sizes must match it exactly for
		/// Marshal.PtrToStructure to read a node from the list returned by hidEnumerate. The path
		/// is a narrow string and the descriptor strings are wide, hence the mixed MarshalAs
		/// attributes. Walk the list by following next until it is IntPtr.Zero, and read every node
		/// before calling hidFreeEnumeration, since that frees the memory these pointers refer to.
		/// </summary>
		public struct hid_device_info {
			/** Platform-specific device path */
			[MarshalAs(UnmanagedType.LPStr)]
			public string path;
			/** Device Vendor ID */
			public ushort vendor_id;
			/** Device Product ID */
			public ushort product_id;
			/** Serial Number */
			[MarshalAs(UnmanagedType.LPWStr)]
			public string serial_number;
			/** Device Release Number in binary-coded decimal,
			     also known as Device Version Number */
			public ushort release_number;
			/** Manufacturer String */
			[MarshalAs(UnmanagedType.LPWStr)]
			public string manufacturer_string;
			/** Product string */
			[MarshalAs(UnmanagedType.LPWStr)]
			public string product_string;
			/** Usage Page for this Device/Interface
			    (Windows/Mac only). */
			public ushort usage_page;
			/** Usage for this Device/Interface
			    (Windows/Mac only). */
			public ushort usage;
			/** The USB interface which this logical device
			    represents.
			 *
			 * Valid on both Linux implementations in all cases, and
			    valid on the Windows implementation only if the device
			    contains more than one interface.
			 */
			public int interface_number;
			/** Pointer to the next device */
			public IntPtr next;
		}
	}
}
