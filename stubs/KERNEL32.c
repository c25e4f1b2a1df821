/*
 * Stand-in for the Windows KERNEL32.dll, for running the program under Mono on Linux.
 * Mono resolves DllImport("KERNEL32.dll") to libKERNEL32.so placed beside the declaring
 * assembly.
 *
 * Only the function the program calls on this platform is here: GlobalMemoryStatus, filled
 * from this machine's figures. Every byte count is clipped to 32 bits (a value above
 * 0xFFFFFFFF becomes 0xFFFFFFFF), as the structure's fields are 32-bit.
 *
 * Build: gcc -shared -fPIC -O2 -o libKERNEL32.so KERNEL32.c
 */
#define _GNU_SOURCE
#include <stdint.h>
#include <stdio.h>
#include <string.h>
#include <sys/sysinfo.h>
#include <unistd.h>

/* Same layout as the C# struct: eight 32-bit fields. */
typedef struct {
    uint32_t dwLength;
    uint32_t dwMemoryLoad;
    uint32_t dwTotalPhys;
    uint32_t dwAvailPhys;
    uint32_t dwTotalPageFile;
    uint32_t dwAvailPageFile;
    uint32_t dwTotalVirtual;
    uint32_t dwAvailVirtual;
} MEMORYSTATUS;

/*
 * The 32-bit user address space reported as total virtual memory: 0xFFFFFFFF, i.e. the full
 * 4 GiB clipped to 32 bits (not the device's 2 GiB).
 */
#define TOTAL_VIRTUAL 0xFFFFFFFFULL

static uint32_t clip32(uint64_t bytes)
{
    return bytes > 0xFFFFFFFFULL ? 0xFFFFFFFFU : (uint32_t)bytes;
}

/* Reads one "Name:   N kB" line of /proc/meminfo in bytes; 0 if it is not there. */
static int meminfo_bytes(const char *name, uint64_t *bytes)
{
    FILE *f = fopen("/proc/meminfo", "r");
    if (f == NULL)
        return 0;
    char line[256];
    size_t len = strlen(name);
    int found = 0;
    while (fgets(line, sizeof line, f) != NULL) {
        unsigned long long kb;
        if (strncmp(line, name, len) == 0 && line[len] == ':' &&
            sscanf(line + len + 1, "%llu", &kb) == 1) {
            *bytes = (uint64_t)kb * 1024;
            found = 1;
            break;
        }
    }
    fclose(f);
    return found;
}

/* This process's virtual size in bytes (first field of /proc/self/statm, in pages). */
static uint64_t process_virtual_bytes(void)
{
    FILE *f = fopen("/proc/self/statm", "r");
    if (f == NULL)
        return 0;
    unsigned long long pages = 0;
    if (fscanf(f, "%llu", &pages) != 1)
        pages = 0;
    fclose(f);
    return (uint64_t)pages * (uint64_t)sysconf(_SC_PAGESIZE);
}

/*
 * dwMemoryLoad:    physical memory in use, percent ((total - available) * 100 / total)
 * dwTotalPhys:     physical memory               (free -b, Mem "total")
 * dwAvailPhys:     available physical memory     (free -b, Mem "available": MemAvailable,
 *                  memory that can be used without swapping, like Windows's figure; where the
 *                  kernel has no MemAvailable, free + buffers)
 * dwTotalPageFile: swap                          (free -b, Swap "total")
 * dwAvailPageFile: free swap                     (free -b, Swap "free")
 * dwTotalVirtual:  0xFFFFFFFF (see TOTAL_VIRTUAL)
 * dwAvailVirtual:  TOTAL_VIRTUAL minus this process's virtual size, 0 if that is larger
 */
void GlobalMemoryStatus(MEMORYSTATUS *lpBuffer)
{
    if (lpBuffer == NULL)
        return;

    uint64_t total_phys = 0, avail_phys = 0, total_swap = 0, free_swap = 0;
    struct sysinfo si;
    if (sysinfo(&si) == 0) {
        uint64_t unit = si.mem_unit ? si.mem_unit : 1;
        total_phys = (uint64_t)si.totalram * unit;
        avail_phys = ((uint64_t)si.freeram + (uint64_t)si.bufferram) * unit;
        total_swap = (uint64_t)si.totalswap * unit;
        free_swap = (uint64_t)si.freeswap * unit;
    }
    uint64_t available;
    if (meminfo_bytes("MemAvailable", &available))
        avail_phys = available;
    if (avail_phys > total_phys)
        avail_phys = total_phys;

    uint64_t used_virtual = process_virtual_bytes();

    lpBuffer->dwLength = sizeof(MEMORYSTATUS);
    lpBuffer->dwMemoryLoad =
        total_phys ? (uint32_t)((total_phys - avail_phys) * 100 / total_phys) : 0;
    lpBuffer->dwTotalPhys = clip32(total_phys);
    lpBuffer->dwAvailPhys = clip32(avail_phys);
    lpBuffer->dwTotalPageFile = clip32(total_swap);
    lpBuffer->dwAvailPageFile = clip32(free_swap);
    lpBuffer->dwTotalVirtual = clip32(TOTAL_VIRTUAL);
    lpBuffer->dwAvailVirtual =
        clip32(used_virtual < TOTAL_VIRTUAL ? TOTAL_VIRTUAL - used_virtual : 0);
}
