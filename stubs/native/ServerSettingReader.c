/*
 * Stand-in for the native ServerSettingReader.dll (the real library cannot be had), written
 * from the bindings in RestoreSystem.Infra/src/ServerSettingReader.cs (every one of them,
 * with the exported names exactly as bound, GetNumOfClints included).
 *
 * File format: a plain INI file. Lines "[Section]" or "Key=Value"; blank lines and lines
 * starting with ';' or '#' are ignored; section and key names are case-insensitive.
 *   [Server]            SMTPServer=mail.example.com
 *                       DefaultStoreOption=1
 *                       PrimaryStoreDrive1=D:      (one pair per store option N)
 *                       SecondaryStoreDrive1=E:
 *   [Dealer0], [Dealer1], ...          Name, Password, StoreDir, EMail, ID
 *   [Client0], [Client1], ...          Name, DoneAccounting, StorageOption, DealerID,
 *                                      StorageSize, MaxStorageSize, NumOfStations
 *   [Client0.Station0], ...            Name, Desc, LastBackupEnd (YYYY-MM-DD HH:MM:SS)
 * Dealers and clients are numbered from 0 without gaps; their count is the number of
 * consecutive [DealerN] / [ClientN] sections. A client's NumOfStations defaults to the number
 * of its consecutive [ClientN.StationM] sections.
 *
 * LoadSettings(fileName, int* pResult): *pResult = number of Key=Value entries read, 0 on
 * failure (unreadable file or no entries). The getters read what the last load read.
 * String getters write at most 255 characters plus NUL: pass buffers of 256 bytes.
 * GetDefaultStoreOption, GetClientDoneAccounting and GetClientStorageOption write one byte:
 * the setting's number (e.g. DoneAccounting=1 gives buffer[0] == 1). Unknown entries give ""
 * or 0. GetStationLastBackupEnd writes LastBackupEnd as an OLE date (a double of days since
 * 1899-12-30) through its DateTime pointer, bound as out (Mono cannot marshal a ref DateTime).
 */
#define _DEFAULT_SOURCE
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>
#include <time.h>

#define TEXT_MAX 256

typedef struct { char section[64], key[64], value[TEXT_MAX]; } Entry;

static Entry *entries;
static int entryCount;

static void trim(char *s)
{
    char *b = s, *e;
    while (*b == ' ' || *b == '\t') b++;
    memmove(s, b, strlen(b) + 1);
    e = s + strlen(s);
    while (e > s && (e[-1] == ' ' || e[-1] == '\t' || e[-1] == '\r' || e[-1] == '\n')) *--e = 0;
}

static const char *find(const char *section, const char *key)
{
    int i;
    for (i = 0; i < entryCount; i++)
        if (!strcasecmp(entries[i].section, section) && (!key || !strcasecmp(entries[i].key, key)))
            return entries[i].value;
    return NULL;
}

static const char *get(const char *key, const char *fmt, int a, int b)
{
    char section[64];
    const char *v;
    snprintf(section, sizeof section, fmt, a, b);
    v = find(section, key);
    return v ? v : "";
}

static void copy_text(char *buffer, const char *value)
{
    if (!buffer) return;
    strncpy(buffer, value, TEXT_MAX - 1);
    buffer[TEXT_MAX - 1] = 0;
}

/* number of consecutive sections prefix0, prefix1, ... */
static int count_sections(const char *prefix)
{
    char section[64];
    int n = 0;
    for (;; n++) {
        snprintf(section, sizeof section, "%s%d", prefix, n);
        if (!find(section, NULL)) return n;
    }
}

void LoadSettings(const char *fileName, int *pResult)
{
    char line[1024], section[64] = "", *c, *eq;
    FILE *f;
    free(entries);
    entries = NULL;
    entryCount = 0;
    if (pResult) *pResult = 0;
    if (!fileName) return;
    snprintf(line, sizeof line, "%s", fileName);
    for (c = line; *c; c++) if (*c == '\\') *c = '/';
    if (!(f = fopen(line, "r"))) return;
    while (fgets(line, sizeof line, f)) {
        trim(line);
        if (!*line || *line == ';' || *line == '#') continue;
        if (*line == '[') {
            if ((c = strchr(line, ']'))) *c = 0;
            snprintf(section, sizeof section, "%s", line + 1);
            trim(section);
            continue;
        }
        if (!(eq = strchr(line, '='))) continue;
        *eq++ = 0;
        trim(line);
        trim(eq);
        entries = realloc(entries, (entryCount + 1) * sizeof(Entry));
        snprintf(entries[entryCount].section, sizeof entries[0].section, "%s", section);
        snprintf(entries[entryCount].key, sizeof entries[0].key, "%s", line);
        snprintf(entries[entryCount].value, TEXT_MAX, "%s", eq);
        entryCount++;
    }
    fclose(f);
    if (pResult) *pResult = entryCount;
}

void GetSMTPServer(char *buffer) { copy_text(buffer, get("SMTPServer", "Server", 0, 0)); }
void GetPrimaryStoreDrive(int option, char *buffer)
{
    char key[64];
    snprintf(key, sizeof key, "PrimaryStoreDrive%d", option);
    copy_text(buffer, get(key, "Server", 0, 0));
}
void GetSecondaryStoreDrive(int option, char *buffer)
{
    char key[64];
    snprintf(key, sizeof key, "SecondaryStoreDrive%d", option);
    copy_text(buffer, get(key, "Server", 0, 0));
}
void GetDefaultStoreOption(unsigned char *pOption) { if (pOption) *pOption = (unsigned char)atoi(get("DefaultStoreOption", "Server", 0, 0)); }

void GetNumOfDealers(int *pNum) { if (pNum) *pNum = count_sections("Dealer"); }
void GetDealerName(int d, char *buffer) { copy_text(buffer, get("Name", "Dealer%d", d, 0)); }
void GetDealerPassword(int d, char *buffer) { copy_text(buffer, get("Password", "Dealer%d", d, 0)); }
void GetDealerStoreDir(int d, char *buffer) { copy_text(buffer, get("StoreDir", "Dealer%d", d, 0)); }
void GetDealerEMail(int d, char *buffer) { copy_text(buffer, get("EMail", "Dealer%d", d, 0)); }
void GetDealerID(int d, int *pID) { if (pID) *pID = atoi(get("ID", "Dealer%d", d, 0)); }

void GetNumOfClints(int *pNum) { if (pNum) *pNum = count_sections("Client"); }
void GetClientName(int c, char *buffer) { copy_text(buffer, get("Name", "Client%d", c, 0)); }
void GetClientDoneAccounting(int c, unsigned char *p) { if (p) *p = (unsigned char)atoi(get("DoneAccounting", "Client%d", c, 0)); }
void GetClientStorageOption(int c, unsigned char *p) { if (p) *p = (unsigned char)atoi(get("StorageOption", "Client%d", c, 0)); }
void GetClientDealerID(int c, int *pID) { if (pID) *pID = atoi(get("DealerID", "Client%d", c, 0)); }
void GetClientStorageSize(int c, long long *pSize) { if (pSize) *pSize = atoll(get("StorageSize", "Client%d", c, 0)); }
void GetClientMaxStorageSize(int c, float *pSize) { if (pSize) *pSize = strtof(get("MaxStorageSize", "Client%d", c, 0), NULL); }
void GetClientNumOfStations(int c, int *pNum)
{
    const char *v = get("NumOfStations", "Client%d", c, 0);
    char prefix[64];
    snprintf(prefix, sizeof prefix, "Client%d.Station", c);
    if (pNum) *pNum = *v ? atoi(v) : count_sections(prefix);
}
void GetStationName(int c, int s, char *buffer) { copy_text(buffer, get("Name", "Client%d.Station%d", c, s)); }
void GetStationDesc(int c, int s, char *buffer) { copy_text(buffer, get("Desc", "Client%d.Station%d", c, s)); }
void GetStationLastBackupEnd(int c, int s, double *pLastBackup)
{
    struct tm t;
    double date = 0;
    memset(&t, 0, sizeof t);
    if (sscanf(get("LastBackupEnd", "Client%d.Station%d", c, s), "%d-%d-%d %d:%d:%d",
               &t.tm_year, &t.tm_mon, &t.tm_mday, &t.tm_hour, &t.tm_min, &t.tm_sec) >= 3) {
        t.tm_year -= 1900;
        t.tm_mon -= 1;
        date = 25569.0 + timegm(&t) / 86400.0;
    }
    if (pLastBackup) *pLastBackup = date;
}
