/*
 * Stand-in for the device OS's coredll.dll, for running the program under Mono on Linux.
 * Mono resolves DllImport("coredll.dll") to libcoredll.so placed beside the declaring assembly.
 *
 * Only the functions the program calls on this platform are here: CreateFile, CloseHandle,
 * SystemTimeToFileTime, LocalFileTimeToFileTime and SetFileTime.
 *
 * This file system has no settable creation time: SetFileTime sets the last access and last
 * write times only and ignores its creation-time argument.
 *
 * Handles are plain file descriptors; -1 is INVALID_HANDLE_VALUE. A BOOL is an int (nonzero is
 * TRUE), which is how Mono marshals a C# bool return by default. FILETIME is a 64-bit count of
 * 100 ns units since 1601-01-01 00:00 UTC.
 *
 * Build: gcc -shared -fPIC -O2 -o libcoredll.so coredll.c
 */
#define _GNU_SOURCE
#include <errno.h>
#include <fcntl.h>
#include <stdint.h>
#include <stdlib.h>
#include <string.h>
#include <sys/stat.h>
#include <time.h>
#include <unistd.h>

#define INVALID_HANDLE_VALUE (-1)

/* 100 ns units per second, and FILETIME of 1970-01-01 00:00 UTC. */
#define TICKS_PER_SECOND 10000000LL
#define FILETIME_UNIX_EPOCH 116444736000000000LL

/* Same layout as the C# struct: eight 16-bit fields. */
typedef struct {
    uint16_t wYear;
    uint16_t wMonth;
    uint16_t wDayOfWeek;
    uint16_t wDay;
    uint16_t wHour;
    uint16_t wMinute;
    uint16_t wSecond;
    uint16_t wMilliseconds;
} SYSTEMTIME;

/* Floor division and modulo, so times before 1970 split correctly. */
static int64_t floor_div(int64_t a, int64_t b)
{
    int64_t q = a / b;
    if ((a % b != 0) && ((a < 0) != (b < 0)))
        q--;
    return q;
}

static int64_t floor_mod(int64_t a, int64_t b)
{
    return a - floor_div(a, b) * b;
}

/* Days from 1970-01-01 to the given proleptic Gregorian date (month 1-12). */
static int64_t days_from_civil(int64_t y, int64_t m, int64_t d)
{
    y -= m <= 2;
    int64_t era = floor_div(y, 400);
    int64_t yoe = y - era * 400;                                   /* 0..399 */
    int64_t doy = (153 * (m + (m > 2 ? -3 : 9)) + 2) / 5 + d - 1;  /* 0..365 */
    int64_t doe = yoe * 365 + yoe / 4 - yoe / 100 + doy;           /* 0..146096 */
    return era * 146097 + doe - 719468;
}

static int days_in_month(int y, int m)
{
    static const int days[12] = { 31, 28, 31, 30, 31, 30, 31, 31, 30, 31, 30, 31 };
    if (m == 2 && ((y % 4 == 0 && y % 100 != 0) || y % 400 == 0))
        return 29;
    return days[m - 1];
}

/*
 * Opens an existing file for writing and returns its descriptor. The device path uses '\' as
 * separator and is rooted at '\' (e.g. \tmp\a\b.txt); it is read as this machine's path
 * (/tmp/a/b.txt). '/' is accepted as well. A missing file is never created, whatever the
 * disposition: the only caller asks for OPEN_EXISTING. Access, share mode, security attributes,
 * flags and template are not used.
 */
int CreateFile(const char *lpFileName, uint32_t dwDesiredAccess, uint32_t dwShareMode,
               int lpSecurityAttributes, uint32_t dwCreationDisposition,
               uint32_t dwFlagsAndAttributes, int hTemplateFile)
{
    (void)dwDesiredAccess; (void)dwShareMode; (void)lpSecurityAttributes;
    (void)dwCreationDisposition; (void)dwFlagsAndAttributes; (void)hTemplateFile;

    if (lpFileName == NULL || lpFileName[0] == '\0')
        return INVALID_HANDLE_VALUE;

    char *path = strdup(lpFileName);
    if (path == NULL)
        return INVALID_HANDLE_VALUE;
    for (char *p = path; *p != '\0'; p++)
        if (*p == '\\')
            *p = '/';

    /* No O_CREAT: a missing file fails with ENOENT. O_NONBLOCK keeps a FIFO from hanging. */
    int fd = open(path, O_WRONLY | O_NOCTTY | O_NONBLOCK | O_CLOEXEC);
    free(path);
    return fd < 0 ? INVALID_HANDLE_VALUE : fd;
}

/* Closes a handle from CreateFile. Nonzero on success. */
int CloseHandle(int hObject)
{
    if (hObject < 0)
        return 0;
    return close(hObject) == 0;
}

/*
 * Converts the fields to a FILETIME, reading them as UTC (pure calendar arithmetic; no time
 * zone is applied). DayOfWeek is ignored. Returns 0 and leaves *lpFileTime unchanged when a
 * field is out of range.
 */
int SystemTimeToFileTime(const SYSTEMTIME *lpSystemTime, int64_t *lpFileTime)
{
    if (lpSystemTime == NULL || lpFileTime == NULL)
        return 0;
    const SYSTEMTIME *st = lpSystemTime;
    if (st->wYear < 1601 || st->wYear > 30827 || st->wMonth < 1 || st->wMonth > 12 ||
        st->wDay < 1 || st->wDay > days_in_month(st->wYear, st->wMonth) ||
        st->wHour > 23 || st->wMinute > 59 || st->wSecond > 59 || st->wMilliseconds > 999)
        return 0;

    int64_t days = days_from_civil(st->wYear, st->wMonth, st->wDay);
    int64_t seconds = days * 86400 + st->wHour * 3600 + st->wMinute * 60 + st->wSecond;
    *lpFileTime = seconds * TICKS_PER_SECOND + st->wMilliseconds * 10000LL + FILETIME_UNIX_EPOCH;
    return 1;
}

/*
 * Converts a local FILETIME to UTC, using this machine's time-zone offset in force at that
 * local time (mktime with tm_isdst = -1, so daylight saving time is taken into account).
 * Returns 0 and leaves *lpFileTime unchanged when the time cannot be converted or would fall
 * before 1601 in UTC.
 */
int LocalFileTimeToFileTime(const int64_t *lpLocalFileTime, int64_t *lpFileTime)
{
    if (lpLocalFileTime == NULL || lpFileTime == NULL)
        return 0;

    int64_t ticks = *lpLocalFileTime - FILETIME_UNIX_EPOCH;
    int64_t local_seconds = floor_div(ticks, TICKS_PER_SECOND);
    int64_t fraction = floor_mod(ticks, TICKS_PER_SECOND);

    /* Break the local wall-clock time into fields, then let mktime read them as local time. */
    time_t as_if_utc = (time_t)local_seconds;
    struct tm tm;
    if (gmtime_r(&as_if_utc, &tm) == NULL)
        return 0;
    tm.tm_isdst = -1;
    tm.tm_wday = -1;               /* mktime sets it on success; -1 can be a valid result */
    time_t utc = mktime(&tm);
    if (utc == (time_t)-1 && tm.tm_wday == -1)
        return 0;

    int64_t result = (int64_t)utc * TICKS_PER_SECOND + fraction + FILETIME_UNIX_EPOCH;
    if (result < 0)                /* before 1601 in UTC: no FILETIME */
        return 0;
    *lpFileTime = result;
    return 1;
}

static struct timespec filetime_to_timespec(int64_t filetime)
{
    int64_t ticks = filetime - FILETIME_UNIX_EPOCH;
    struct timespec ts;
    ts.tv_sec = (time_t)floor_div(ticks, TICKS_PER_SECOND);
    ts.tv_nsec = (long)(floor_mod(ticks, TICKS_PER_SECOND) * 100);
    return ts;
}

/*
 * Sets the last access and last write times (UTC FILETIMEs) of the file open on hFile.
 * A NULL pointer leaves that time unchanged. The creation time is ignored (see the top of
 * this file). Nonzero on success.
 */
int SetFileTime(int hFile, const int64_t *lpCreationTime, const int64_t *lpLastAccessTime,
                const int64_t *lpLastWriteTime)
{
    (void)lpCreationTime;
    if (hFile < 0)
        return 0;

    struct timespec times[2];
    if (lpLastAccessTime != NULL) {
        times[0] = filetime_to_timespec(*lpLastAccessTime);
    } else {
        times[0].tv_sec = 0;
        times[0].tv_nsec = UTIME_OMIT;
    }
    if (lpLastWriteTime != NULL) {
        times[1] = filetime_to_timespec(*lpLastWriteTime);
    } else {
        times[1].tv_sec = 0;
        times[1].tv_nsec = UTIME_OMIT;
    }
    return futimens(hFile, times) == 0;
}
