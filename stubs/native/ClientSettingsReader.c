/*
 * Stand-in for the native ClientSettingsReader.dll (the real library cannot be had), written
 * from the binding in RestoreSystem.Infra/src/ClientSettingsReader.cs and from
 * ClientSettings.cs, which reads the old 163840-byte settings file through it.
 *
 * File format (the old settings file): text lines "Key=Value", padded with NUL bytes to
 * 163840 bytes (reading stops at the first NUL). Keys (case-insensitive):
 *   ClientName, ClientPassword, StationName, StationDesc   at most 16 characters are kept
 *   ServerAddress                                           at most 32 characters are kept
 *   EncryptionKey   32 space-separated decimal byte values, e.g. "1 2 3 ... 32"
 * Other lines are ignored.
 *
 * LoadClientSettings(fileName, int* pResult): *pResult = number of the keys above that were
 * read, 0 on failure (file unreadable or none of the keys found), as the binding documents.
 * The getters copy what the last load read into the caller's buffer: a string getter writes at
 * most 16 characters plus NUL (17-byte buffers; GetServerAddress 32 + NUL, a 33-byte buffer),
 * GetEncryptionKey exactly 32 bytes.
 */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>

#define NAME_MAX_LEN 16
#define ADDRESS_MAX_LEN 32
#define KEY_LEN 32

static char clientName[NAME_MAX_LEN + 1], clientPassword[NAME_MAX_LEN + 1];
static char stationName[NAME_MAX_LEN + 1], stationDesc[NAME_MAX_LEN + 1];
static char serverAddress[ADDRESS_MAX_LEN + 1];
static unsigned char encryptionKey[KEY_LEN];

static void keep(char *dst, size_t maxLen, const char *value)
{
    strncpy(dst, value, maxLen);
    dst[maxLen] = 0;
}

void LoadClientSettings(const char *fileName, int *pResult)
{
    char *text, *line, *next, *c;
    long size;
    int count = 0;
    FILE *f;

    memset(clientName, 0, sizeof clientName); memset(clientPassword, 0, sizeof clientPassword);
    memset(stationName, 0, sizeof stationName); memset(stationDesc, 0, sizeof stationDesc);
    memset(serverAddress, 0, sizeof serverAddress); memset(encryptionKey, 0, sizeof encryptionKey);
    if (pResult) *pResult = 0;
    if (!fileName) return;
    for (c = text = strdup(fileName); *c; c++) if (*c == '\\') *c = '/';
    f = fopen(text, "rb");
    free(text);
    if (!f) return;
    fseek(f, 0, SEEK_END);
    size = ftell(f);
    fseek(f, 0, SEEK_SET);
    if (size < 0 || !(text = calloc(1, (size_t)size + 1))) { fclose(f); return; }
    size = (long)fread(text, 1, (size_t)size, f);
    fclose(f);
    text[size] = 0; /* the text ends at the first NUL of the padding */

    for (line = text; line && *line; line = next) {
        char *eq, *end;
        next = strchr(line, '\n');
        if (next) *next++ = 0;
        end = line + strlen(line);
        while (end > line && (end[-1] == '\r' || end[-1] == ' ' || end[-1] == '\t')) *--end = 0;
        if (!(eq = strchr(line, '='))) continue;
        *eq++ = 0;
        if (!strcasecmp(line, "ClientName")) keep(clientName, NAME_MAX_LEN, eq);
        else if (!strcasecmp(line, "ClientPassword")) keep(clientPassword, NAME_MAX_LEN, eq);
        else if (!strcasecmp(line, "StationName")) keep(stationName, NAME_MAX_LEN, eq);
        else if (!strcasecmp(line, "StationDesc")) keep(stationDesc, NAME_MAX_LEN, eq);
        else if (!strcasecmp(line, "ServerAddress")) keep(serverAddress, ADDRESS_MAX_LEN, eq);
        else if (!strcasecmp(line, "EncryptionKey")) {
            int i;
            for (i = 0; i < KEY_LEN && *eq; i++) encryptionKey[i] = (unsigned char)strtol(eq, &eq, 10);
        } else continue;
        count++;
    }
    free(text);
    if (pResult) *pResult = count;
}

void GetClientName(char *buffer) { if (buffer) strcpy(buffer, clientName); }
void GetClientPassword(char *buffer) { if (buffer) strcpy(buffer, clientPassword); }
void GetStationName(char *buffer) { if (buffer) strcpy(buffer, stationName); }
void GetStationDesc(char *buffer) { if (buffer) strcpy(buffer, stationDesc); }
void GetServerAddress(char *buffer) { if (buffer) strcpy(buffer, serverAddress); }
void GetEncryptionKey(unsigned char *buffer) { if (buffer) memcpy(buffer, encryptionKey, KEY_LEN); }
