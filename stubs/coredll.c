/* Stand-in for the phone's coredll: power status, sound and volume. The battery comes from the
   device-state file named by DEVICE_STATE ("battery 76"); there is no sound card, so PlaySound
   only checks that the file can be read; the device volume is kept here. Built into
   libcoredll.so beside FlipSlide.exe. */
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

typedef struct {
    uint8_t ACLineStatus, BatteryFlag, BatteryLifePercent, Reserved1;
    uint32_t BatteryLifeTime, BatteryFullLifeTime;
    uint8_t Reserved2, BackupBatteryFlag, BackupBatteryLifePercent, Reserved3;
    uint32_t BackupBatteryLifeTime, BackupBatteryFullLifeTime;
} SYSTEM_POWER_STATUS_EX;

static uint32_t volume = 0xFFFFFFFF;

/* Percent of battery left, 255 when unknown. */
static int battery(void)
{
    const char *path = getenv("DEVICE_STATE");
    char line[512];
    int percent = 255, n;
    FILE *f;
    if (path == NULL || (f = fopen(path, "r")) == NULL)
        return 255;
    while (fgets(line, sizeof line, f))
        if (sscanf(line, " battery %d", &n) == 1 && n >= 0 && n <= 100)
            percent = n;
    fclose(f);
    return percent;
}

int GetSystemPowerStatusEx(SYSTEM_POWER_STATUS_EX *status, int update)
{
    memset(status, 0xFF, sizeof *status);
    status->BatteryLifePercent = (uint8_t)battery();
    return 1;
}

/* The name comes as UTF-16, as the phone passes it. */
int PlaySound(const uint16_t *name, void *module, uint32_t flags)
{
    char path[4096];
    size_t n = 0;
    FILE *f;
    if (name == NULL)
        return 0;
    for (; *name && n + 4 < sizeof path; name++) {
        uint16_t c = *name;
        if (c < 0x80) path[n++] = (char)c;
        else if (c < 0x800) { path[n++] = (char)(0xC0 | c >> 6); path[n++] = (char)(0x80 | (c & 0x3F)); }
        else { path[n++] = (char)(0xE0 | c >> 12); path[n++] = (char)(0x80 | (c >> 6 & 0x3F)); path[n++] = (char)(0x80 | (c & 0x3F)); }
    }
    path[n] = 0;
    if ((f = fopen(path, "rb")) == NULL)
        return 0;
    fclose(f);
    return 1;
}

int waveOutGetVolume(void *device, uint32_t *value)
{
    *value = volume;
    return 0;
}

int waveOutSetVolume(void *device, uint32_t value)
{
    volume = value;
    return 0;
}
