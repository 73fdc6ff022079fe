/* Tekken7ToolkitLib: the toolkit's native library, bound by Native/UassetRenamer.cs. */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

#ifdef _WIN32
#define EXPORT __declspec(dllexport)
#else
#define EXPORT
#endif

/* The asset name is the file name without its folder and extension. */
static size_t AssetName(const char* path, const char** name)
{
    const char* start = path;
    const char* end;
    for (const char* p = path; *p; p++)
        if (*p == '/' || *p == '\\')
            start = p + 1;
    end = strrchr(start, '.');
    *name = start;
    return end ? (size_t)(end - start) : strlen(start);
}

/* Writes str1 to newFile with every occurrence of its asset name replaced by str2's. The names
   must be of the same length, so that no offset in the file moves. */
EXPORT int SwapFiles(const char* str1, const char* str2, const char* newFile)
{
    const char *oldName, *newName;
    size_t length = AssetName(str1, &oldName);
    size_t size, i, found = 0;
    unsigned char* data;
    FILE* file;
    int written;

    if (length == 0 || AssetName(str2, &newName) != length)
        return 0;

    file = fopen(str1, "rb");
    if (!file)
        return 0;
    fseek(file, 0, SEEK_END);
    size = (size_t)ftell(file);
    fseek(file, 0, SEEK_SET);
    data = malloc(size + 1);
    if (!data || fread(data, 1, size, file) != size)
    {
        fclose(file);
        free(data);
        return 0;
    }
    fclose(file);

    for (i = 0; i + length <= size; i++)
    {
        if (memcmp(data + i, oldName, length) == 0)
        {
            memcpy(data + i, newName, length);
            i += length - 1;
            found++;
        }
    }

    if (found == 0 || !(file = fopen(newFile, "wb")))
    {
        free(data);
        return 0;
    }
    written = fwrite(data, 1, size, file) == size;
    written = (fclose(file) == 0) && written;
    free(data);
    return written;
}
