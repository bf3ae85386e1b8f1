/*
 * Static helpers for a Windows Forms maintenance tool: a digit-string test, a TextBox filter that
 * calls that test and strips one character per pass until the text is acceptable, and a 16-bit
 * ones'-complement checksum over a byte buffer. The helpers keep no shared state.
 */
using System;
using System.Windows.Forms;

namespace Maintenance
{
	public class GenericFunction
	{
		public GenericFunction()
		{
			
		}

		/// <summary>
		/// Empty input counts as valid. A leading '-' or '+' is skipped only when bSigned,
		/// otherwise rejected; every other character must be 0-9, so "-12" passes signed and fails
		/// unsigned.
		/// </summary>
		public static bool IsLongNumericString(string strSource,bool bSigned)
		{
			int nPos=0;

			if(strSource.Equals("")) 
			{
				if(strSource.Length>0) return false;
				else return true;
			}

			if((strSource[0]=='-') || (strSource[0]=='+'))
			{
				 if(!bSigned) return false;
				 nPos=1;
			}
			
			while(nPos<strSource.Length) 		
			{
				 if(strSource[nPos]<'0' || strSource[nPos]>'9') return false;
				 nPos++;
			}
		
			return true;
		}

		public static bool InputCheckLong(ref TextBox Edit,bool bSign)
		{
			int nnStart,nnEnd,nnBackEnd;
			string sSign;

			if(bSign)
				sSign ="-";
			else
				sSign ="";

			string sTemp;
		  sTemp = Edit.Text;

		  // Repeats while the text is non-empty, non-numeric and not just the sign, so a lone "-"
		  // being typed is kept.
		  while(( sTemp.Length>0) &&((IsLongNumericString(sTemp,bSign)==false) && (sTemp!=sSign)) || ((sTemp=="") && (sTemp.Length > 0)) )
		  {
			nnStart=Edit.SelectionStart;
			nnBackEnd=Edit.SelectionLength+nnStart;
			nnEnd=nnBackEnd;
			// The caret picks the removed character: at 0 or 1 the first, at the end the last,
			// else the one before it ("12a3", caret 3, becomes "123").
			if((nnStart==0) || (nnStart==1)) 
			{
				if(sTemp.Length==1)
				{
					sTemp="";
					Edit.Text=sTemp;
				}
				else 
				{
					sTemp = sTemp.Substring(1);
					Edit.Text=sTemp;
				}
			}
			else if (nnStart == sTemp.Length ) 
			{
				if(sTemp.Length==1)
				{
					sTemp="";
					Edit.Text=sTemp;
				}
				else
				{
					sTemp = sTemp.Substring(0,sTemp.Length-1);
					Edit.Text=sTemp;
					Edit.SelectionStart=sTemp.Length;
					Edit.SelectionLength =sTemp.Length;
				}
			}
			else
			{
 				string  sFront   = sTemp.Substring(0,nnStart-1);
 				string sMiddle  = sTemp.Substring(nnStart);
				sTemp = sFront + sMiddle;
				Edit.Text=sTemp;
				Edit.SelectionStart=nnBackEnd-1;
				Edit.SelectionLength=nnBackEnd-1;
			}
		  }

		  return true;
		}

		/// <summary>
		/// Adds little-endian 16-bit words (an odd final byte is a low byte), folding carries into
		/// the low 16 bits; Size must not exceed the array length.
		/// </summary>
		public static ushort Calc_16checksum(ref byte[] MemData,uint Size ) 
		{
			ushort   chksum;
			long     sum;
			long     i;
			long     m1,m2;

			sum = 0;
			i = 0 ;

			while(i < Size)
			{
				m1 = 0;
				m1 = MemData[i];
				i++;

				if(i < Size)
				{
					m2 = 0;
					m2 = MemData[i] << 8;
					m1 = m1 | m2;
					i++;
				}
				sum = sum + m1;
				if((sum >> 16)!=0)	/* Reduce sum to 0x0000FFFF or less */
					sum = (sum & 0x0000FFFF) + (sum >> 16);
			}
			/* The sum will be in the range of 0x0000FFFF or less.
			 * Two rounds of reducing will do it, but I'll do it until this
			 * number is all reduced.
			 */
			while( (sum >> 16)!=0  )
				sum = (sum & 0x0000FFFF) + (sum >> 16);
	
			// Bytes 01 02 sum to 0x0201, giving 0xFDFE.
			chksum = ( ushort )~sum ;
			return chksum;
		}
	}
}
