/* Stand-in for Encrypt.dll, the licence cipher that ConfigDoc (CommonClass, RemoteLicenseCommand)
 * calls to decrypt the fields of a licence file with the instrument's model and serial number.
 * The cipher and its key are not available here, so it decrypts nothing: the output is always the
 * single control character U+0001, which no text read from an XML file can hold. A decrypted
 * field therefore never matches its plain copy, and licence install stays locked. */
#include <string.h>

void Encrypt(int mode, char *strConvert, const char *strSource, const char *strModel, const char *strSerial, long long key)
{
    if (strConvert) strcpy(strConvert, "\001");
}
