/* Stand-in for coredll, the Windows CE system library, with the one call the games make:
 * PlaySound. Mono loads it as libcoredll.so beside the game. There is no sound device here, so
 * the sound is only checked: the call succeeds when the file is a RIFF/WAVE file. With
 * DALBETRO_SOUND_LOG set, each sound played is appended to that file, as a speaker would be heard. */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

int PlaySound(const char *sound, void *module, int flags)
{
    char header[12];
    const char *log = getenv("DALBETRO_SOUND_LOG");
    FILE *file = sound ? fopen(sound, "rb") : NULL;
    int played;

    (void)module;
    (void)flags;
    if (file == NULL)
        return 0;
    played = fread(header, 1, 12, file) == 12 && memcmp(header, "RIFF", 4) == 0
        && memcmp(header + 8, "WAVE", 4) == 0;
    fclose(file);
    if (played && log != NULL && (file = fopen(log, "a")) != NULL) {
        fprintf(file, "%s\n", sound);
        fclose(file);
    }
    return played;
}
