/* Stand-in for BravoTix.HaspFeatureSelector.dll, the native library through which the licence
 * viewer (006, HaspService) reads the data of the hardware keys (dongles) attached. No dongle can
 * be had here: the key XML is read from the file that the environment variable BRAVOTIX_HASP_INFO
 * names (a sample: stubs/BravoTix.HaspFeatureSelector.xml). localOnly is not used, as there are
 * no network keys. It checks and grants nothing; it only hands the file's text on. */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

/* Returns the bytes the XML takes with its closing NUL, or 0 when no file can be read. The text
 * is copied into buffer only when bufferSize holds it all; a smaller buffer gets an empty string,
 * and the caller calls again with a buffer of the size returned. */
unsigned int BravoTix_haspGetInfo(int localOnly, char *buffer, unsigned int bufferSize)
{
    const char *path = getenv("BRAVOTIX_HASP_INFO");
    FILE *file;
    long length;
    unsigned int needed;
    size_t read;

    (void)localOnly;
    if (path == NULL || (file = fopen(path, "rb")) == NULL)
        return 0;
    if (fseek(file, 0, SEEK_END) != 0 || (length = ftell(file)) < 0 || fseek(file, 0, SEEK_SET) != 0)
    {
        fclose(file);
        return 0;
    }
    needed = (unsigned int)length + 1;
    if (buffer != NULL && bufferSize >= needed)
    {
        read = fread(buffer, 1, (size_t)length, file);
        memset(buffer + read, 0, needed - read);
    }
    else if (buffer != NULL && bufferSize > 0)
        buffer[0] = '\0';
    fclose(file);
    return needed;
}
