/*
 * Replacement of the native logging library landetro_log.dll, which cannot be had here.
 * Built into liblandetro_log.so, which Mono loads for DllImport("landetro_log.dll").
 * It keeps the four calls that NorveRio.LANDETROLog makes: a handle names a CSV log file
 * (relative names land in the working folder), each entry appends one CSV line
 * (time, entry type or level, source, process, message) under a process-safe lock, and
 * the file is started over once it has passed the CSV limit.
 * Strings arrive as UTF-16 (CharSet.Unicode), two bytes a character.
 */
#include <fcntl.h>
#include <pthread.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <sys/file.h>
#include <sys/stat.h>
#include <time.h>
#include <unistd.h>

#define GFILOG_LOCK_PROCESS_SAFE 2
#define MAX_HANDLES 256

typedef struct
{
    char *file;
    char *source;
    int locking;
    long limit;
} gfilog_handle;

static gfilog_handle *handles[MAX_HANDLES];
static pthread_mutex_t handles_lock = PTHREAD_MUTEX_INITIALIZER;

/* UTF-16 to a new UTF-8 string */
static char *to_utf8(const uint16_t *text)
{
    size_t length = 0;
    while (text != NULL && text[length] != 0)
    {
        length++;
    }
    char *out = malloc(length * 3 + 1);
    char *p = out;
    for (size_t i = 0; i < length; i++)
    {
        uint32_t c = text[i];
        if (c >= 0xD800 && c < 0xDC00 && i + 1 < length && text[i + 1] >= 0xDC00 && text[i + 1] < 0xE000)
        {
            c = 0x10000 + ((c - 0xD800) << 10) + (text[++i] - 0xDC00);
        }
        if (c < 0x80)
        {
            *p++ = (char)c;
        }
        else if (c < 0x800)
        {
            *p++ = (char)(0xC0 | (c >> 6));
            *p++ = (char)(0x80 | (c & 0x3F));
        }
        else if (c < 0x10000)
        {
            *p++ = (char)(0xE0 | (c >> 12));
            *p++ = (char)(0x80 | ((c >> 6) & 0x3F));
            *p++ = (char)(0x80 | (c & 0x3F));
        }
        else
        {
            *p++ = (char)(0xF0 | (c >> 18));
            *p++ = (char)(0x80 | ((c >> 12) & 0x3F));
            *p++ = (char)(0x80 | ((c >> 6) & 0x3F));
            *p++ = (char)(0x80 | (c & 0x3F));
        }
    }
    *p = 0;
    return out;
}

/* a CSV field: quoted, with inner quotes doubled */
static void put_field(FILE *out, const char *text, int last)
{
    fputc('"', out);
    for (; *text != 0; text++)
    {
        if (*text == '"')
        {
            fputc('"', out);
        }
        fputc(*text, out);
    }
    fputs(last ? "\"\n" : "\",", out);
}

static gfilog_handle *find_handle(uint32_t hndl)
{
    gfilog_handle *handle = NULL;
    pthread_mutex_lock(&handles_lock);
    if (hndl >= 1 && hndl <= MAX_HANDLES)
    {
        handle = handles[hndl - 1];
    }
    pthread_mutex_unlock(&handles_lock);
    return handle;
}

static int write_entry(uint32_t hndl, const char *kind, const uint16_t *source, const uint16_t *message)
{
    gfilog_handle *handle = find_handle(hndl);
    if (handle == NULL)
    {
        return 0;
    }
    int fd = open(handle->file, O_WRONLY | O_APPEND | O_CREAT, 0644);
    if (fd < 0)
    {
        return 0;
    }
    if (handle->locking >= GFILOG_LOCK_PROCESS_SAFE)
    {
        flock(fd, LOCK_EX);
    }
    struct stat info;
    if (handle->limit > 0 && fstat(fd, &info) == 0 && info.st_size >= handle->limit)
    {
        ftruncate(fd, 0);
    }

    char stamp[32];
    char process[16];
    time_t now = time(NULL);
    strftime(stamp, sizeof stamp, "%Y-%m-%d %H:%M:%S", localtime(&now));
    snprintf(process, sizeof process, "%d", (int)getpid());
    char *source8 = source != NULL ? to_utf8(source) : strdup(handle->source);
    char *message8 = to_utf8(message);

    char *line = NULL;
    size_t size = 0;
    FILE *out = open_memstream(&line, &size);
    put_field(out, stamp, 0);
    put_field(out, kind, 0);
    put_field(out, source8, 0);
    put_field(out, process, 0);
    put_field(out, message8, 1);
    fclose(out);
    int written = write(fd, line, size) == (ssize_t)size;

    free(line);
    free(source8);
    free(message8);
    close(fd);
    return written;
}

int gfilog_start_ex_w(uintptr_t *hndl, const uint16_t *request, const uint16_t *source, int locking,
                      const uint16_t *logFile, const uint16_t *registryKey, int outputType, int csvLimit)
{
    gfilog_handle *handle = malloc(sizeof *handle);
    handle->file = to_utf8(logFile);
    handle->source = to_utf8(source);
    handle->locking = locking;
    handle->limit = csvLimit;

    pthread_mutex_lock(&handles_lock);
    int slot = 0;
    while (slot < MAX_HANDLES && handles[slot] != NULL)
    {
        slot++;
    }
    if (slot < MAX_HANDLES)
    {
        handles[slot] = handle;
    }
    pthread_mutex_unlock(&handles_lock);

    if (slot == MAX_HANDLES)
    {
        free(handle->file);
        free(handle->source);
        free(handle);
        return 0;
    }
    *hndl = (uintptr_t)slot + 1;
    return 1;
}

int gfilog_AddLogEntry(uint32_t hndl, uint32_t entryType, const uint16_t *source, const uint16_t *message)
{
    static const char *types[] = { "Error", "Warning", "Information" };
    return write_entry(hndl, entryType < 3 ? types[entryType] : "Unknown", source, message);
}

void gfilog_log_w(uint32_t hndl, int level, int flags, void *data, int dataSize,
                  const uint16_t *message, const uint16_t *detail)
{
    char kind[16];
    snprintf(kind, sizeof kind, "Level %d", level);
    write_entry(hndl, kind, NULL, message);
}

void gfilog_stop(uint32_t hndl)
{
    gfilog_handle *handle = NULL;
    pthread_mutex_lock(&handles_lock);
    if (hndl >= 1 && hndl <= MAX_HANDLES)
    {
        handle = handles[hndl - 1];
        handles[hndl - 1] = NULL;
    }
    pthread_mutex_unlock(&handles_lock);
    if (handle != NULL)
    {
        free(handle->file);
        free(handle->source);
        free(handle);
    }
}
