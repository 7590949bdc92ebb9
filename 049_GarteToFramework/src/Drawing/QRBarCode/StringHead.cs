/*
 * Builds the header bits of a QR or Micro QR data segment: the mode indicator followed by the
 * character count indicator, each bit stored as a byte of 0 or 1. GetModeIndicator takes the
 * indicator bits from modeIndicators by a key of symbol version and mode. It then writes the
 * length of the value in the bit width that numberOfBitsInCharacterCount gives for that version
 * group and mode. The static constructor fills both tables once, and afterwards they are only
 * read.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using GarteTo.Framework.Drawing.Design;
using GarteTo.Framework.Serialization;

namespace GarteTo.Framework.Drawing.QRBarCode
{
	public class StringHead
	{
		/// <summary>
		/// Dictionary key pairing a version with a mode. Version 0 stands for every full QR symbol,
		/// and 1 to 4 for the Micro QR versions.
		/// </summary>
		private class ModeIndicatorKey
		{
			int version = 1;
			QRCodeMode mode = QRCodeMode.AlphanumericMode;

			public ModeIndicatorKey( int version, QRCodeMode mode )
			{
				this.version = version;
				this.mode = mode;
			}

			public int Version
			{
				get { return version; }
				set { version = value; }
			}

			public QRCodeMode Mode
			{
				get { return mode; }
				set { mode = value; }
			}

			public override string ToString()
			{
				return "Version = " + Version.ToString() + " ,Mode = " + Mode.ToString();
			}

			/// <summary>
			/// Value equality lets a freshly built key find the entry stored by the static
			/// constructor; GetHashCode below combines the same two fields.
			/// </summary>
			public override bool Equals( object obj )
			{

				ModeIndicatorKey key = obj as ModeIndicatorKey;

				if( key == null )
					return false;

				return ( this.Version == key.Version ) && ( this.Mode == key.Mode );
			}

			public override int GetHashCode()
			{
				return this.Version ^ ( int ) this.Mode;
			}
		}

		/// <summary>
		/// Indicator bits per key. The Micro QR version 1 entries and the version 2 byte and Kanji
		/// entries are empty, so no indicator bits are written for them.
		/// </summary>
		static Dictionary<ModeIndicatorKey, byte[]> modeIndicators;
		static int[][] numberOfBitsInCharacterCount;

		static StringHead()
		{

			modeIndicators = new Dictionary<ModeIndicatorKey, byte[]>();
			modeIndicators.Add( new ModeIndicatorKey( 0, QRCodeMode.NumericMode ), new byte[] { 0, 0, 0, 1 } );
			modeIndicators.Add( new ModeIndicatorKey( 0, QRCodeMode.AlphanumericMode ), new byte[] { 0, 0, 1, 0 } );
			modeIndicators.Add( new ModeIndicatorKey( 0, QRCodeMode.ByteMode ), new byte[] { 0, 1, 0, 0 } );
			modeIndicators.Add( new ModeIndicatorKey( 0, QRCodeMode.Kanji ), new byte[] { 1, 0, 0, 0 } );

			modeIndicators.Add( new ModeIndicatorKey( 1, QRCodeMode.NumericMode ), new byte[] { } );
			modeIndicators.Add( new ModeIndicatorKey( 1, QRCodeMode.AlphanumericMode ), new byte[] { } );
			modeIndicators.Add( new ModeIndicatorKey( 1, QRCodeMode.ByteMode ), new byte[] { } );
			modeIndicators.Add( new ModeIndicatorKey( 1, QRCodeMode.Kanji ), new byte[] { } );

			modeIndicators.Add( new ModeIndicatorKey( 2, QRCodeMode.NumericMode ), new byte[] { 0 } );
			modeIndicators.Add( new ModeIndicatorKey( 2, QRCodeMode.AlphanumericMode ), new byte[] { 1 } );
			modeIndicators.Add( new ModeIndicatorKey( 2, QRCodeMode.ByteMode ), new byte[] { } );
			modeIndicators.Add( new ModeIndicatorKey( 2, QRCodeMode.Kanji ), new byte[] { } );

			modeIndicators.Add( new ModeIndicatorKey( 3, QRCodeMode.NumericMode ), new byte[] { 0, 0 } );
			modeIndicators.Add( new ModeIndicatorKey( 3, QRCodeMode.AlphanumericMode ), new byte[] { 0, 1 } );
			modeIndicators.Add( new ModeIndicatorKey( 3, QRCodeMode.ByteMode ), new byte[] { 1, 0 } );
			modeIndicators.Add( new ModeIndicatorKey( 3, QRCodeMode.Kanji ), new byte[] { 1, 1 } );

			modeIndicators.Add( new ModeIndicatorKey( 4, QRCodeMode.NumericMode ), new byte[] { 0, 0, 0 } );
			modeIndicators.Add( new ModeIndicatorKey( 4, QRCodeMode.AlphanumericMode ), new byte[] { 0, 0, 1 } );
			modeIndicators.Add( new ModeIndicatorKey( 4, QRCodeMode.ByteMode ), new byte[] { 0, 1, 0 } );
			modeIndicators.Add( new ModeIndicatorKey( 4, QRCodeMode.Kanji ), new byte[] { 0, 1, 1 } );



			// Rows 0 to 3 serve Micro QR versions 1 to 4, and rows 4 to 6 serve QR versions 1 to
			// 9, 10 to 26 and 27 to 40. Columns are indexed by the integer value of the mode, and
			// -1 marks a combination that gets no count bits.
			numberOfBitsInCharacterCount = new int[7][];

			numberOfBitsInCharacterCount[0] = new int[] { 3, -1, -1, -1 };
			numberOfBitsInCharacterCount[1] = new int[] { 4, 3, -1, -1 };
			numberOfBitsInCharacterCount[2] = new int[] { 5, 4, 4, 3 };
			numberOfBitsInCharacterCount[3] = new int[] { 6, 5, 5, 4 };
			numberOfBitsInCharacterCount[4] = new int[] { 10, 9, 8, 8 };
			numberOfBitsInCharacterCount[5] = new int[] { 12, 11, 16, 10 };
			numberOfBitsInCharacterCount[6] = new int[] { 14, 13, 16, 12 };

		}

		public static byte[] GetModeIndicator( CodeSettings settings, QRCodeMode mode, string value )
		{

			int version;

			if( settings is QRCodeSettings )
			{
				version = 0;
			}
			else
			{
				version = ( settings as MicroQRCodeSettings ).Version;
			}

			byte[] b;
			ModeIndicatorKey key = new ModeIndicatorKey( version, mode );
			if( !StringHead.modeIndicators.TryGetValue( key, out b ) )
			{
				throw ExceptionBuilder.GetModeIndicatorException( key.ToString() );
			}

			List<byte> byteList = new List<byte>( b );

			// A BitArray built from an int holds its bits least significant first, so index i is
			// bit i of the length.
			BitArray bitArray = new BitArray( new int[] { value.Length } );

			int bitArrayIndex = 0;
			int modeIndex = ( int ) mode;
			// A QR version outside 1 to 40 matches none of the ranges below and leaves the index
			// at 0, which is the Micro QR version 1 row.
			if( settings is MicroQRCodeSettings )
				bitArrayIndex = ( settings as MicroQRCodeSettings ).Version - 1;
			else
			{
				int qrversion = ( settings as QRCodeSettings ).Version;

				if( qrversion >= 1 && qrversion <= 9 )
					bitArrayIndex = 4;
				if( qrversion >= 10 && qrversion <= 26 )
					bitArrayIndex = 5;
				if( qrversion >= 27 && qrversion <= 40 )
					bitArrayIndex = 6;
			}


			// Shortening the BitArray keeps only the low bits, and the loop emits them from the
			// highest down. For example, a length of 5 in a 9-bit field gives 0 0 0 0 0 0 1 0 1. A
			// length needing more bits than the field loses its high bits.
			if( numberOfBitsInCharacterCount[bitArrayIndex][modeIndex] != -1 )
			{
				bitArray.Length = numberOfBitsInCharacterCount[bitArrayIndex][modeIndex];

				for( int i = bitArray.Length - 1; i >= 0; i-- )
				{
					if( bitArray.Get( i ) )
						byteList.Add( 1 );
					else
						byteList.Add( 0 );
				}
			}

			return byteList.ToArray();
		}



	}
}
