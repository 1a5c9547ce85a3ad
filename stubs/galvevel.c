/*
 * galvevel.c - a stand-in for the maker's native libGalveVel.dll, which drives real Ixmeren
 * devices and can't be had here. It keeps simulated devices in memory, written from the
 * SDK's callers (SdkNative.cs) and structs alone: each call gives back what the devices'
 * lines (GalveVelStub_Run, the GALVEVEL_DEVICES file) and earlier calls left. No driver.
 */
#define _GNU_SOURCE
#include <pthread.h>
#include <stdarg.h>
#include <stdbool.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>
#include <time.h>
#include <unistd.h>

#define VERSION "galvevel-stand-in 1.0.0"
#define MAXDEV 64
#define MAXARG 64

enum { Return_OK, Device_Unknown, Not_Supported = 3, Return_ParameterFail, No_Information = 6,
       NetworkRequest_Fail, No_FactorySupported = 10, FileWrite_Fail = 13, File_Not_Accessible = 15,
       Firmware_UpToDate, Firmware_Available, Return_Async, Device_NotConnected = 21,
       Preset_Count_Limit = 29, Preset_Not_Exist };
enum { FeaFactoryReset = 1000, FeaReboot, FeaLogging, FeaSetDateTime, FeaBluetooth, FeaRemoteMMI,
       FeaBattery, FeaContact, FeaUploadRingtone, FeaPlayRingtone, FeaBusyLight, FeaExportAudio,
       FeaSettings, FeaCameraPTZ, FeaCameraPreset, FeaCameraFaceDetection, FeaCameraSmartTracking,
       FeaSetCurrentContact, FeaCallExtend, FeaMultiCameraMng, FeaRccMultiCall };

/* name -> text, the state of a device, a setting, a firmware or a Bluetooth device */
struct table { int n; char **k, **v; };
struct list { int n; struct table *t; };

struct device {
    unsigned short id;
    struct table desc, state;
    struct list settings, firmware, bt, mmi;
};

typedef struct {
    unsigned short DeviceId, ProductId, VendorId;
    char *DeviceName, *UsbDevicePath, *ParentInstanceId;
    int ErrorStatus;
    bool IsDongleDevice;
    char *DongleName, *VariantType, *SerialNumber;
    bool IsInFirmwareUpdateMode;
    int DeviceConnectionType;
    unsigned int ConnectionId;
    unsigned short ParentDeviceId;
} Ixmeren_DeviceInfo;

typedef struct { bool BlockAllNetworkAccess; char *BaseUrlCapabilities, *BaseUrlFw, *Proxy; } ConfigParamsCloud;
typedef struct { ConfigParamsCloud *CloudConfigParams; char *Reserved; } ConfigParams;

typedef void (*FirstScanFunc)(void);
typedef void (*AttachedFunc)(Ixmeren_DeviceInfo info);
typedef void (*IdFunc)(unsigned short id);
typedef void (*RawFunc)(unsigned short id, unsigned short page, unsigned short usage, bool value);
typedef void (*TranslatedFunc)(unsigned short id, int input, bool value);
typedef void (*TranslatedCidFunc)(unsigned short id, int cid, int input, bool value);
typedef void (*IdIntFunc)(unsigned short id, int value);
typedef void (*PairingFunc)(unsigned short id, void *list);
typedef void (*LogFunc)(unsigned short id, int type, bool success);
typedef void (*FirmwareFunc)(unsigned short id, int type, int status, unsigned short percentage);
typedef void (*MmiFunc)(unsigned short id, int type, int action);
typedef void (*BatteryFunc)(unsigned short id, int level, bool charging, bool low);
typedef void (*FocusFunc)(bool focus);
typedef void (*CallActionFunc)(unsigned short id, int cid, int action);
typedef void (*DialFunc)(unsigned short id, int cid, char *number);

static struct {
    FirstScanFunc firstscan;
    AttachedFunc attached;
    IdFunc removed, cameraready, synccontact;
    RawFunc raw;
    TranslatedFunc translated;
    TranslatedCidFunc translatedcid;
    IdIntFunc busylight, tracking;
    PairingFunc pairing;
    LogFunc log;
    FirmwareFunc firmware;
    MmiFunc mmi;
    BatteryFunc battery;
    FocusFunc focus;
    CallActionFunc callaction;
    DialFunc dial;
} cb;

static pthread_mutex_t lock = PTHREAD_RECURSIVE_MUTEX_INITIALIZER_NP;
static struct device *devs[MAXDEV];
static struct device lib;           /* id 0: the library's own entries */
static int scanned, generation, loaded;

#define LOCK pthread_mutex_lock(&lock)
#define UNLOCK pthread_mutex_unlock(&lock)

/* ---- tables ---- */

static char *copy(const char *s) { return s ? strdup(s) : NULL; }

static const char *get(struct table *t, const char *k)
{
    for (int i = 0; i < t->n; i++)
        if (!strcmp(t->k[i], k))
            return t->v[i];
    return NULL;
}

static int geti(struct table *t, const char *k, int def)
{
    const char *v = get(t, k);
    return v ? atoi(v) : def;
}

/* a NULL value removes the entry */
static void put(struct table *t, const char *k, const char *v)
{
    for (int i = 0; i < t->n; i++)
        if (!strcmp(t->k[i], k)) {
            free(t->v[i]);
            if (v) {
                t->v[i] = strdup(v);
                return;
            }
            free(t->k[i]);
            t->n--;
            t->k[i] = t->k[t->n];
            t->v[i] = t->v[t->n];
            return;
        }
    if (!v)
        return;
    t->k = realloc(t->k, (t->n + 1) * sizeof(char *));
    t->v = realloc(t->v, (t->n + 1) * sizeof(char *));
    t->k[t->n] = strdup(k);
    t->v[t->n++] = strdup(v);
}

static void putf(struct table *t, const char *k, const char *fmt, ...)
{
    char buf[1024];
    va_list ap;
    va_start(ap, fmt);
    vsnprintf(buf, sizeof buf, fmt, ap);
    va_end(ap);
    put(t, k, buf);
}

static void clear(struct table *t)
{
    for (int i = 0; i < t->n; i++) {
        free(t->k[i]);
        free(t->v[i]);
    }
    free(t->k);
    free(t->v);
    memset(t, 0, sizeof *t);
}

static struct table *add(struct list *l)
{
    l->t = realloc(l->t, (l->n + 1) * sizeof(struct table));
    memset(&l->t[l->n], 0, sizeof(struct table));
    return &l->t[l->n++];
}

static void clearlist(struct list *l)
{
    for (int i = 0; i < l->n; i++)
        clear(&l->t[i]);
    free(l->t);
    memset(l, 0, sizeof *l);
}

/* key=value words into a table */
static void keys(struct table *t, int argc, char **argv)
{
    for (int i = 0; i < argc; i++) {
        char *eq = strchr(argv[i], '=');
        if (eq) {
            *eq = 0;
            put(t, argv[i], eq + 1);
            *eq = '=';
        }
    }
}

/* ---- devices ---- */

static struct device *find(unsigned short id)
{
    for (int i = 0; i < MAXDEV; i++)
        if (devs[i] && devs[i]->id == id)
            return devs[i];
    return NULL;
}

static bool feature(struct device *d, int fea)
{
    const char *f = get(&d->state, "features");
    char buf[1024];
    if (!f)
        return false;
    snprintf(buf, sizeof buf, "%s", f);
    for (char *s = strtok(buf, ","); s; s = strtok(NULL, ","))
        if (atoi(s) == fea)
            return true;
    return false;
}

/* locks and finds the device; NULL, unlocked, with *r set, when it is unknown or lacks fea */
static struct device *dev(unsigned short id, int fea, int *r)
{
    LOCK;
    struct device *d = find(id);
    *r = d ? Return_OK : Device_Unknown;
    if (d && fea && !feature(d, fea)) {
        *r = Not_Supported;
        d = NULL;
    }
    if (!d)
        UNLOCK;
    return d;
}

static bool blocked(void) { return geti(&lib.state, "blocknetwork", 0) == 1; }

static void info(struct device *d, Ixmeren_DeviceInfo *i)
{
    struct table *t = &d->state;
    memset(i, 0, sizeof *i);
    i->DeviceId = d->id;
    i->ProductId = geti(t, "pid", 0);
    i->VendorId = geti(t, "vid", 0);
    i->DeviceName = copy(get(t, "name"));
    i->UsbDevicePath = copy(get(t, "usbpath"));
    i->ParentInstanceId = copy(get(t, "parent"));
    i->ErrorStatus = geti(t, "error", 0);
    i->IsDongleDevice = get(t, "dongle") != NULL;
    i->DongleName = copy(get(t, "dongle"));
    i->VariantType = copy(get(t, "variant"));
    i->SerialNumber = copy(get(t, "serial"));
    i->IsInFirmwareUpdateMode = geti(t, "update", 0) == 1;
    i->DeviceConnectionType = geti(t, "bt", 0) == 1;
}

static void report(struct device *d)
{
    Ixmeren_DeviceInfo i;
    if (!cb.attached)
        return;
    info(d, &i);
    cb.attached(i);
    if (feature(d, FeaCameraPTZ) && cb.cameraready)
        cb.cameraready(d->id);
}

/* the Bluetooth device with that MAC (aa:bb:cc:dd:ee:ff) whose flag which is set, or any */
static struct table *btfind(struct device *d, const char *mac, const char *which)
{
    for (int i = 0; i < d->bt.n; i++)
        if (!strcasecmp(get(&d->bt.t[i], "mac"), mac) && (!which || geti(&d->bt.t[i], which, 0) == 1))
            return &d->bt.t[i];
    return NULL;
}

/* ---- the device side ---- */

static int split(char *s, char **argv, int max)
{
    int n = 0;
    while (n < max) {
        while (*s == ' ' || *s == '\t' || *s == '\r' || *s == '\n')
            s++;
        if (!*s)
            break;
        argv[n++] = s;
        if (n == max)
            break;
        while (*s && *s != ' ' && *s != '\t' && *s != '\r' && *s != '\n')
            s++;
        if (*s)
            *s++ = 0;
    }
    return n;
}

static int run(char *line)
{
    char *argv[MAXARG];
    line[strcspn(line, "\r\n")] = 0;
    int argc = split(line, argv, strncmp(line + strspn(line, " \t"), "firmware", 8) ? MAXARG : 7);
    if (argc == 0 || argv[0][0] == '#')
        return 0;
    const char *cmd = argv[0];
    if (argc < 2)
        return -1;
    if (!strcmp(cmd, "focus")) {
        if (get(&lib.state, "connected")) {
            put(&lib.state, "focus", argv[1]);
            if (cb.focus)
                cb.focus(atoi(argv[1]) == 1);
        }
        return 0;
    }
    struct device *d = find(atoi(argv[1]));
    if (!strcmp(cmd, "attach")) {
        if (!d) {
            for (int i = 0; i < MAXDEV && !d; i++)
                if (!devs[i])
                    d = devs[i] = calloc(1, sizeof *d);
            if (!d)
                return -1;
            d->id = atoi(argv[1]);
        }
        keys(&d->desc, argc - 2, argv + 2);
        keys(&d->state, argc - 2, argv + 2);
        if (scanned)
            report(d);
        return 0;
    }
    if (!d)
        return -1;
    if (!strcmp(cmd, "detach")) {
        for (int i = 0; i < MAXDEV; i++)
            if (devs[i] == d)
                devs[i] = NULL;
        clear(&d->desc);
        clear(&d->state);
        clearlist(&d->settings);
        clearlist(&d->firmware);
        clearlist(&d->bt);
        clearlist(&d->mmi);
        if (scanned && cb.removed)
            cb.removed(d->id);
        free(d);
        return 0;
    }
    if (!strcmp(cmd, "setting") && argc >= 6) {
        struct table *t = add(&d->settings);
        put(t, "guid", argv[2]);
        put(t, "type", argv[3]);
        put(t, "value", argv[4]);
        put(t, "initial", argv[4]);
        put(t, "name", argv[5]);
        keys(t, argc - 6, argv + 6);
        return 0;
    }
    if (!strcmp(cmd, "firmware") && argc >= 6) {
        struct table *t = add(&d->firmware);
        put(t, "version", argv[2]);
        put(t, "size", argv[3]);
        put(t, "date", argv[4]);
        put(t, "stage", argv[5]);
        put(t, "notes", argc > 6 ? argv[6] : "");
        return 0;
    }
    if (!strcmp(cmd, "bt") && argc >= 5) {
        struct table *t = btfind(d, argv[2], NULL);
        if (!t) {
            t = add(&d->bt);
            put(t, "mac", argv[2]);
        }
        put(t, "name", argv[3]);
        put(t, argv[4], "1");
        put(t, "connected", argc > 5 && !strcmp(argv[5], "connected") ? "1" : "0");
        return 0;
    }
    if (!strcmp(cmd, "mmi") && argc >= 7) {
        struct table *t = add(&d->mmi);
        put(t, "type", argv[2]);
        put(t, "priority", argv[3]);
        put(t, "sequence", argv[4]);
        put(t, "input", argv[5]);
        put(t, "outputs", argv[6]);
        return 0;
    }
    if (!strcmp(cmd, "mmipress") && argc >= 4) {
        char name[32];
        snprintf(name, sizeof name, "mmifocus.%d", atoi(argv[2]));
        if (geti(&d->state, name, 0) & atoi(argv[3]) && cb.mmi)
            cb.mmi(d->id, atoi(argv[2]), atoi(argv[3]));
        return 0;
    }
    if (!strcmp(cmd, "callaction") && argc >= 4) {
        if (cb.callaction)
            cb.callaction(d->id, atoi(argv[2]), atoi(argv[3]));
        return 0;
    }
    if (!strcmp(cmd, "dial") && argc >= 4) {
        if (cb.dial)
            cb.dial(d->id, atoi(argv[2]), strdup(argv[3]));
        return 0;
    }
    if (!strcmp(cmd, "battery") && argc >= 5) {
        putf(&d->state, "battery", "%s,%s,%s", argv[2], argv[3], argv[4]);
        if (cb.battery)
            cb.battery(d->id, atoi(argv[2]), atoi(argv[3]) != 0, atoi(argv[4]) != 0);
        return 0;
    }
    if (!strcmp(cmd, "synccontacts")) {
        if (cb.synccontact)
            cb.synccontact(d->id);
        return 0;
    }
    if (!strcmp(cmd, "button") && argc >= 6) {
        bool value = atoi(argv[5]) != 0;
        if (cb.raw)
            cb.raw(d->id, atoi(argv[2]), atoi(argv[3]), value);
        if (cb.translated)
            cb.translated(d->id, atoi(argv[4]), value);
        if (argc >= 7 && cb.translatedcid)
            cb.translatedcid(d->id, atoi(argv[6]), atoi(argv[4]), value);
        return 0;
    }
    return -1;
}

int GalveVelStub_Run(const char *line)
{
    char *buf = strdup(line);
    LOCK;
    int r = run(buf);
    UNLOCK;
    free(buf);
    return r;
}

/* a copy made while locked, kept for the calling thread until its next call */
const char *GalveVelStub_Get(unsigned short id, const char *name)
{
    static __thread char *v;
    free(v);
    LOCK;
    struct device *d = id ? find(id) : &lib;
    v = copy(d ? get(&d->state, name) : NULL);
    UNLOCK;
    return v;
}

/* ---- basic APIs ---- */

int Ixmeren_GetVersion(char *version, int count)
{
    snprintf(version, count, "%s", VERSION);
    return Return_OK;
}

void Ixmeren_SetAppID(const char *appId)
{
    LOCK;
    put(&lib.state, "appid", appId);
    UNLOCK;
}

static void *scan(void *arg)
{
    usleep(200 * 1000);
    LOCK;
    if ((long)arg == generation) {
        scanned = 1;
        for (int i = 0; i < MAXDEV; i++)
            if (devs[i])
                report(devs[i]);
        if (cb.firstscan)
            cb.firstscan();
    }
    UNLOCK;
    return NULL;
}

static void load(const char *path)
{
    char line[1024];
    FILE *f = fopen(path, "r");
    if (!f)
        return;
    while (fgets(line, sizeof line, f))
        run(line);
    fclose(f);
}

bool Ixmeren_Initialize(FirstScanFunc firstscan, AttachedFunc attached, IdFunc removed,
                        RawFunc raw, TranslatedFunc translated, ConfigParams *config)
{
    pthread_t thread;
    LOCK;
    memset(&cb, 0, sizeof cb);
    cb.firstscan = firstscan;
    cb.attached = attached;
    cb.removed = removed;
    cb.raw = raw;
    cb.translated = translated;
    ConfigParamsCloud *cloud = config ? config->CloudConfigParams : NULL;
    put(&lib.state, "blocknetwork", cloud && cloud->BlockAllNetworkAccess ? "1" : "0");
    put(&lib.state, "capabilitiesurl", cloud ? cloud->BaseUrlCapabilities : NULL);
    put(&lib.state, "firmwareurl", cloud ? cloud->BaseUrlFw : NULL);
    put(&lib.state, "proxy", cloud ? cloud->Proxy : NULL);
    put(&lib.state, "reserved", config ? config->Reserved : NULL);
    if (getenv("GALVEVEL_DEVICES") && !loaded++)
        load(getenv("GALVEVEL_DEVICES"));
    scanned = 0;
    pthread_create(&thread, NULL, scan, (void *)(long)++generation);
    pthread_detach(thread);
    UNLOCK;
    return true;
}

bool Ixmeren_Uninitialize(void)
{
    LOCK;
    memset(&cb, 0, sizeof cb);
    generation++;
    UNLOCK;
    return true;
}

#define REGISTER(name, field, type) \
    void name(type f) { LOCK; cb.field = f; UNLOCK; }
REGISTER(Ixmeren_RegisterBusylightEvent, busylight, IdIntFunc)
REGISTER(Ixmeren_RegisterPairingListCallback, pairing, PairingFunc)
REGISTER(Ixmeren_RegisterLogProgressCallBack, log, LogFunc)
REGISTER(Ixmeren_RegisterFirmwareProgressCallBack, firmware, FirmwareFunc)
REGISTER(Ixmeren_RegisterRemoteMmiCallback, mmi, MmiFunc)
REGISTER(Ixmeren_RegisterBatteryStatusUpdateCallback, battery, BatteryFunc)
REGISTER(Ixmeren_RegisterFocusChangeCallback, focus, FocusFunc)
REGISTER(Ixmeren_RegisterCameraReadyCallBack, cameraready, IdFunc)
REGISTER(Ixmeren_RegisterCameraSmartTrackingOptCallBack, tracking, IdIntFunc)
REGISTER(Ixmeren_RegisterCallAction, callaction, CallActionFunc)
REGISTER(Ixmeren_RegisterDialNumChanged, dial, DialFunc)
REGISTER(Ixmeren_RegButtonInDataTranslatedWithCid, translatedcid, TranslatedCidFunc)
REGISTER(Ixmeren_RegisterSyncContactCallBack, synccontact, IdFunc)

/* ---- device information ---- */

void Ixmeren_GetAttachedIxmerenDevices(int *count, Ixmeren_DeviceInfo *list)
{
    int n = 0;
    LOCK;
    for (int i = 0; i < MAXDEV && n < *count; i++)
        if (devs[i])
            info(devs[i], &list[n++]);
    *count = n;
    UNLOCK;
}

int Ixmeren_GetAttachedIxmerenDeviceNumber(void)
{
    int n = 0;
    LOCK;
    for (int i = 0; i < MAXDEV; i++)
        n += devs[i] != NULL;
    UNLOCK;
    return n;
}

void Ixmeren_FreeDeviceInfo(Ixmeren_DeviceInfo i)
{
    free(i.DeviceName);
    free(i.UsbDevicePath);
    free(i.ParentInstanceId);
    free(i.DongleName);
    free(i.VariantType);
    free(i.SerialNumber);
}

bool Ixmeren_IsDeviceAttached(unsigned short id)
{
    LOCK;
    bool r = find(id) != NULL;
    UNLOCK;
    return r;
}

int Ixmeren_GetFirmwareVersion(unsigned short id, char *version, int count)
{
    int r = Device_Unknown;
    LOCK;
    struct device *d = find(id);
    if (d) {
        const char *fw = get(&d->state, "fw");
        r = fw ? Return_OK : No_Information;
        if (fw)
            snprintf(version, count, "%s", fw);
    }
    UNLOCK;
    return r;
}

bool Ixmeren_IsFeatureSupported(unsigned short id, int fea)
{
    LOCK;
    struct device *d = find(id);
    bool r = d && feature(d, fea);
    UNLOCK;
    return r;
}

int *Ixmeren_GetSupportedFeatures(unsigned short id, int *count)
{
    int *list = NULL;
    char buf[1024];
    *count = 0;
    LOCK;
    struct device *d = find(id);
    const char *f = d ? get(&d->state, "features") : NULL;
    if (f && *f) {
        snprintf(buf, sizeof buf, "%s", f);
        list = malloc(sizeof(int) * (strlen(buf) / 2 + 1));
        for (char *s = strtok(buf, ","); s; s = strtok(NULL, ","))
            list[(*count)++] = atoi(s);
    }
    UNLOCK;
    return list;
}

void Ixmeren_FreeSupportedFeatures(int *features) { free(features); }

void Ixmeren_FreeString(char *s) { free(s); }

static char *entry(unsigned short id, const char *name)
{
    LOCK;
    struct device *d = find(id);
    char *r = d ? copy(get(&d->state, name)) : NULL;
    UNLOCK;
    return r;
}

char *Ixmeren_GetDeviceImagePath(unsigned short id) { return entry(id, "image"); }
char *Ixmeren_GetRegionVersion(unsigned short id) { return entry(id, "region"); }
char *Ixmeren_GetSupportUrl(unsigned short id) { return entry(id, "url"); }

void Ixmeren_SetStdHidEventsFromIxmerenDevices(bool enabled)
{
    LOCK;
    put(&lib.state, "stdhid", enabled ? "1" : "0");
    UNLOCK;
}

bool Ixmeren_IsStdHidEventsFromIxmerenDevicesEnabled(void)
{
    LOCK;
    bool r = geti(&lib.state, "stdhid", 0) == 1;
    UNLOCK;
    return r;
}

/* ---- settings ---- */

typedef struct { char *Guid; bool EnableFlag; } DependencySettingss;
typedef struct { unsigned short Key; char *Value; int DependentCount; DependencySettingss *DependencySeting; } ListKeyValue;
typedef struct { int MinLength, MaxLength; char *RegexExp; } ValidationRule;
typedef struct {
    char *Guid, *SettingName, *HelpText;
    void *CurrentValue;
    int ListSize;
    ListKeyValue *ListKeyValues;
    bool IsValidationSupport;
    ValidationRule *ValidationRules;
    bool IsDeviceRestart, IsSettingProtected, IsSettingProtectionEnabled;
    int CntrlType, SettingDataType;
    char *GroupName, *GroupHelpText;
    bool IsDepedentsetting;
    void *DependentDefaultValue;
} SettingInfo;
typedef struct { unsigned int SettingCount; SettingInfo *SettingInfos; } DeviceSettingss;

static bool isshort(struct table *t) { return !strcmp(get(t, "type"), "short"); }

/* choices=KEY:VALUE[:+GUID|:-GUID...],...: the settings that a choice enables (+) or disables (-) */
static void fill(SettingInfo *s, struct table *t)
{
    char buf[1024], *save, *dsave;
    const char *choices = get(t, "choices");
    s->Guid = copy(get(t, "guid"));
    s->SettingName = copy(get(t, "name"));
    s->HelpText = copy(get(t, "help"));
    s->GroupName = copy(get(t, "group"));
    s->GroupHelpText = copy(get(t, "grouphelp"));
    s->IsSettingProtected = geti(t, "protected", 0) == 1;
    s->IsSettingProtectionEnabled = geti(t, "protectionenabled", 0) == 1;
    s->IsDepedentsetting = geti(t, "dependent", 0) == 1;
    s->CntrlType = geti(t, "control", 7);
    s->SettingDataType = !isshort(t);
    s->IsDeviceRestart = geti(t, "restart", 0) == 1;
    if (isshort(t)) {
        s->CurrentValue = malloc(sizeof(int));
        *(int *)s->CurrentValue = geti(t, "value", 0);
    } else
        s->CurrentValue = copy(get(t, "value"));
    if (choices) {
        snprintf(buf, sizeof buf, "%s", choices);
        s->ListKeyValues = calloc(strlen(buf) / 2 + 1, sizeof(ListKeyValue));
        for (char *c = strtok_r(buf, ",", &save); c; c = strtok_r(NULL, ",", &save)) {
            ListKeyValue *l = &s->ListKeyValues[s->ListSize++];
            char *value = strchr(c, ':') ? strchr(c, ':') + 1 : "";
            char *deps = strchr(value, ':');
            l->Key = atoi(c);
            if (deps) {
                *deps++ = 0;
                l->DependencySeting = calloc(strlen(deps) / 2 + 1, sizeof(DependencySettingss));
                for (char *g = strtok_r(deps, ":", &dsave); g; g = strtok_r(NULL, ":", &dsave)) {
                    l->DependencySeting[l->DependentCount].EnableFlag = *g == '+';
                    l->DependencySeting[l->DependentCount++].Guid = copy(g + 1);
                }
            }
            l->Value = copy(value);
        }
    }
    if (get(t, "min") || get(t, "max") || get(t, "regex")) {
        s->IsValidationSupport = true;
        s->ValidationRules = malloc(sizeof(ValidationRule));
        s->ValidationRules->MinLength = geti(t, "min", 0);
        s->ValidationRules->MaxLength = geti(t, "max", 0);
        s->ValidationRules->RegexExp = copy(get(t, "regex"));
    }
}

static DeviceSettingss *settings(unsigned short id, const char *guid)
{
    int r;
    DeviceSettingss *list = NULL;
    struct device *d = dev(id, 0, &r);
    if (!d)
        return NULL;
    for (int i = 0; i < d->settings.n; i++) {
        struct table *t = &d->settings.t[i];
        if (guid && strcmp(guid, get(t, "guid")))
            continue;
        if (!list) {
            list = calloc(1, sizeof *list);
            list->SettingInfos = calloc(d->settings.n, sizeof(SettingInfo));
        }
        fill(&list->SettingInfos[list->SettingCount++], t);
    }
    UNLOCK;
    return list;
}

DeviceSettingss *Ixmeren_GetSettings(unsigned short id) { return settings(id, NULL); }
DeviceSettingss *Ixmeren_GetSetting(unsigned short id, const char *guid) { return settings(id, guid); }

void Ixmeren_FreeDeviceSettings(DeviceSettingss *list)
{
    if (!list)
        return;
    for (unsigned int i = 0; i < list->SettingCount; i++) {
        SettingInfo *s = &list->SettingInfos[i];
        free(s->Guid);
        free(s->SettingName);
        free(s->HelpText);
        free(s->GroupName);
        free(s->GroupHelpText);
        free(s->CurrentValue);
        for (int j = 0; j < s->ListSize; j++) {
            free(s->ListKeyValues[j].Value);
            for (int k = 0; k < s->ListKeyValues[j].DependentCount; k++)
                free(s->ListKeyValues[j].DependencySeting[k].Guid);
            free(s->ListKeyValues[j].DependencySeting);
        }
        free(s->ListKeyValues);
        if (s->ValidationRules)
            free(s->ValidationRules->RegexExp);
        free(s->ValidationRules);
    }
    free(list->SettingInfos);
    free(list);
}

int Ixmeren_SetSettings(unsigned short id, DeviceSettingss *list)
{
    int r;
    struct device *d = dev(id, 0, &r);
    if (!d)
        return r;
    for (unsigned int i = 0; i < list->SettingCount && r == Return_OK; i++) {
        SettingInfo *s = &list->SettingInfos[i];
        struct table *t = NULL;
        for (int j = 0; j < d->settings.n && !t; j++)
            if (s->Guid && !strcmp(s->Guid, get(&d->settings.t[j], "guid")))
                t = &d->settings.t[j];
        if (!t)
            r = Return_ParameterFail;
        else if (s->SettingDataType == 0)
            putf(t, "value", "%d", *(int *)s->CurrentValue);
        else
            put(t, "value", s->CurrentValue ? (char *)s->CurrentValue : "");
    }
    UNLOCK;
    return r;
}

/* ---- firmware ---- */

typedef struct { char *Version, *FileSize, *ReleaseDate, *Stage; unsigned short *ReleaseNotes; } FirmwareInformation;
typedef struct { unsigned short Count; FirmwareInformation *FirmwareInfo; } FirmwareList;

/* versions compared number by number */
static int vercmp(const char *a, const char *b)
{
    char *ea, *eb;
    while (*a || *b) {
        long x = strtol(a, &ea, 10), y = strtol(b, &eb, 10);
        if (x != y)
            return x < y ? -1 : 1;
        a = *ea ? ea + 1 : ea;
        b = *eb ? eb + 1 : eb;
    }
    return 0;
}

/* the offered firmware of rank n, highest first; NULL past the end */
static struct table *offered(struct device *d, int n)
{
    struct table *best = NULL;
    for (int i = 0; i < d->firmware.n; i++) {
        struct table *t = &d->firmware.t[i];
        int above = 0;
        for (int j = 0; j < d->firmware.n; j++)
            above += vercmp(get(&d->firmware.t[j], "version"), get(t, "version")) > 0;
        if (above == n)
            best = t;
    }
    return best;
}

static unsigned short *utf16(const char *s)
{
    const unsigned char *p = (const unsigned char *)s;
    unsigned short *w = malloc((strlen(s) + 1) * sizeof *w), *o = w;
    while (*p) {
        unsigned int c = *p++;
        int more = c >= 0xf0 ? 3 : c >= 0xe0 ? 2 : c >= 0xc0 ? 1 : 0;
        if (more)
            c &= 0x3f >> more;
        while (more-- && (*p & 0xc0) == 0x80)
            c = c << 6 | (*p++ & 0x3f);
        if (c >= 0x10000) {
            c -= 0x10000;
            *o++ = 0xd800 | c >> 10;
            *o++ = 0xdc00 | (c & 0x3ff);
        } else
            *o++ = c;
    }
    *o = 0;
    return w;
}

static void firmware(FirmwareInformation *f, struct table *t)
{
    f->Version = copy(get(t, "version"));
    f->FileSize = copy(get(t, "size"));
    f->ReleaseDate = copy(get(t, "date"));
    f->Stage = copy(get(t, "stage"));
    f->ReleaseNotes = utf16(get(t, "notes"));
}

int Ixmeren_CheckForFirmwareUpdate(unsigned short id)
{
    int r;
    struct device *d = dev(id, 0, &r);
    if (!d)
        return r;
    struct table *t = offered(d, 0);
    const char *fw = get(&d->state, "fw");
    r = blocked() ? NetworkRequest_Fail : !t ? No_Information
        : vercmp(get(t, "version"), fw ? fw : "") > 0 ? Firmware_Available : Firmware_UpToDate;
    UNLOCK;
    return r;
}

FirmwareInformation *Ixmeren_GetLatestFirmwareInformation(unsigned short id)
{
    int r;
    FirmwareInformation *f = NULL;
    struct device *d = dev(id, 0, &r);
    if (!d)
        return NULL;
    if (!blocked() && offered(d, 0)) {
        f = calloc(1, sizeof *f);
        firmware(f, offered(d, 0));
    }
    UNLOCK;
    return f;
}

FirmwareList *Ixmeren_GetAllFirmwareInformation(unsigned short id)
{
    int r;
    FirmwareList *l = NULL;
    struct device *d = dev(id, 0, &r);
    if (!d)
        return NULL;
    if (!blocked() && d->firmware.n) {
        l = calloc(1, sizeof *l);
        l->FirmwareInfo = calloc(d->firmware.n, sizeof(FirmwareInformation));
        for (struct table *t; (t = offered(d, l->Count)); l->Count++)
            firmware(&l->FirmwareInfo[l->Count], t);
    }
    UNLOCK;
    return l;
}

static void freefirmware(FirmwareInformation *f)
{
    free(f->Version);
    free(f->FileSize);
    free(f->ReleaseDate);
    free(f->Stage);
    free(f->ReleaseNotes);
}

bool Ixmeren_FreeFirmwareInfo(FirmwareInformation *f)
{
    if (f)
        freefirmware(f);
    free(f);
    return true;
}

bool Ixmeren_FreeFirmwareInfoList(FirmwareList *l)
{
    for (int i = 0; l && i < l->Count; i++)
        freefirmware(&l->FirmwareInfo[i]);
    if (l)
        free(l->FirmwareInfo);
    free(l);
    return true;
}

enum { Firmware_Download, Firmware_Update };
enum { InProgress = 1, Completed, Cancelled };

struct job { unsigned short id; int type; char version[64], path[512]; };

/* a download or an update, in a few steps with their progress */
static void *work(void *arg)
{
    struct job *j = arg;
    int status = Completed;
    for (int step = 1; step <= 5; step++) {
        usleep(50 * 1000);
        LOCK;
        struct device *d = find(j->id);
        if (!d || get(&d->state, "cancel")) {
            status = Cancelled;
            UNLOCK;
            break;
        }
        if (j->type == Firmware_Download) {
            FILE *f = fopen(j->path, step == 1 ? "w" : "a");
            if (f) {
                fprintf(f, step == 1 ? "firmware %s\n" : "%s part %d\n", j->version, step);
                fclose(f);
            }
        }
        if (step < 5 && cb.firmware)
            cb.firmware(j->id, j->type, InProgress, step * 20);
        UNLOCK;
    }
    LOCK;
    struct device *d = find(j->id);
    if (d && j->type == Firmware_Download) {
        put(&d->state, "download", NULL);
        put(&d->state, "cancel", NULL);
        if (status == Cancelled)
            remove(j->path);
        else {
            char name[128];
            snprintf(name, sizeof name, "file.%s", j->version);
            put(&d->state, name, j->path);
            put(&d->state, "downloaded", j->path);
        }
    } else if (d && status == Completed)
        put(&d->state, "fw", j->version);
    if (cb.firmware)
        cb.firmware(j->id, j->type, status, status == Completed ? 100 : 0);
    UNLOCK;
    free(j);
    return NULL;
}

static void start(struct job *j)
{
    pthread_t thread;
    pthread_create(&thread, NULL, work, j);
    pthread_detach(thread);
}

static int download(unsigned short id, const char *version)
{
    int r;
    struct device *d = dev(id, 0, &r);
    if (!d)
        return r;
    struct table *t = NULL;
    for (int i = 0; i < d->firmware.n && version && !t; i++)
        if (!strcmp(get(&d->firmware.t[i], "version"), version))
            t = &d->firmware.t[i];
    r = blocked() ? NetworkRequest_Fail : !t ? Return_ParameterFail : Return_Async;
    if (r == Return_Async) {
        struct job *j = calloc(1, sizeof *j);
        const char *tmp = getenv("TMPDIR");
        j->id = id;
        j->type = Firmware_Download;
        snprintf(j->version, sizeof j->version, "%s", version);
        snprintf(j->path, sizeof j->path, "%s/galvevel-%u-%s.bin", tmp ? tmp : "/tmp", id, version);
        put(&d->state, "download", version);
        start(j);
    }
    UNLOCK;
    return r;
}

int Ixmeren_DownloadFirmware(unsigned short id, const char *version) { return download(id, version); }

int Ixmeren_DownloadLatestFirmware(unsigned short id)
{
    char version[64] = "";
    LOCK;
    struct device *d = find(id);
    if (d && offered(d, 0))
        snprintf(version, sizeof version, "%s", get(offered(d, 0), "version"));
    int r = download(id, version);
    UNLOCK;
    return r;
}

int Ixmeren_CancelFirmwareDownload(unsigned short id)
{
    int r;
    struct device *d = dev(id, 0, &r);
    if (!d)
        return r;
    if (get(&d->state, "download"))
        put(&d->state, "cancel", "1");
    else
        r = No_Information;
    UNLOCK;
    return r;
}

char *Ixmeren_GetFirmwareFilePath(unsigned short id, const char *version)
{
    char name[128];
    snprintf(name, sizeof name, "file.%s", version ? version : "");
    return entry(id, name);
}

int Ixmeren_UpdateFirmware(unsigned short id, const char *path)
{
    int r;
    char line[128];
    struct device *d = dev(id, 0, &r);
    if (!d)
        return r;
    struct job *j = calloc(1, sizeof *j);
    snprintf(j->path, sizeof j->path, "%s", path ? path : get(&d->state, "downloaded") ? get(&d->state, "downloaded") : "");
    FILE *f = fopen(j->path, "r");
    if (!f || !fgets(line, sizeof line, f) || sscanf(line, "firmware %63s", j->version) != 1) {
        r = File_Not_Accessible;
        free(j);
    } else {
        r = Return_Async;
        j->id = id;
        j->type = Firmware_Update;
        start(j);
    }
    if (f)
        fclose(f);
    UNLOCK;
    return r;
}

/* ---- logs and maintenance ---- */

int Ixmeren_UploadDevLogToCloud(unsigned short id)
{
    int r;
    struct device *d = dev(id, FeaLogging, &r);
    if (!d)
        return r;
    if (blocked())
        r = NetworkRequest_Fail;
    else if (cb.log)
        cb.log(id, 0, true);
    UNLOCK;
    return r;
}

int Ixmeren_ExportDevLog(unsigned short id, const char *path)
{
    int r;
    struct device *d = dev(id, FeaLogging, &r);
    if (!d)
        return r;
    FILE *f = path ? fopen(path, "w") : NULL;
    if (f) {
        fprintf(f, "device %u\n", id);
        for (int i = 0; i < d->state.n; i++)
            fprintf(f, "%s=%s\n", d->state.k[i], d->state.v[i]);
        for (int i = 0; i < d->settings.n; i++)
            fprintf(f, "setting %s=%s\n", get(&d->settings.t[i], "guid"), get(&d->settings.t[i], "value"));
        fclose(f);
    } else
        r = FileWrite_Fail;
    if (cb.log)
        cb.log(id, 1, f != NULL);
    UNLOCK;
    return r;
}

int Ixmeren_Reboot(unsigned short id)
{
    int r;
    struct device *d = dev(id, FeaReboot, &r);
    if (!d)
        return r;
    if (cb.removed)
        cb.removed(id);
    report(d);
    UNLOCK;
    return r;
}

int Ixmeren_FactoryReset(unsigned short id)
{
    int r;
    struct device *d = dev(id, FeaFactoryReset, &r);
    if (!d)
        return r == Not_Supported ? No_FactorySupported : r;
    clear(&d->state);
    for (int i = 0; i < d->desc.n; i++)
        put(&d->state, d->desc.k[i], d->desc.v[i]);
    for (int i = 0; i < d->settings.n; i++)
        put(&d->settings.t[i], "value", get(&d->settings.t[i], "initial"));
    UNLOCK;
    return r;
}

bool Ixmeren_IsSetDateTimeSupported(unsigned short id) { return Ixmeren_IsFeatureSupported(id, FeaSetDateTime); }

int Ixmeren_SetDateTime(unsigned short id, const struct tm *t)
{
    int r;
    struct device *d = dev(id, FeaSetDateTime, &r);
    if (!d)
        return r;
    putf(&d->state, "datetime", "%04d-%02d-%02d %02d:%02d:%02d %d", t->tm_year + 1900, t->tm_mon + 1,
         t->tm_mday, t->tm_hour, t->tm_min, t->tm_sec, t->tm_wday);
    UNLOCK;
    return r;
}

/* ---- controls: an entry of the device's state; a device without it lacks the control ---- */

static bool has(unsigned short id, int fea, const char *name)
{
    int r;
    struct device *d = dev(id, fea, &r);
    if (!d)
        return false;
    bool yes = get(&d->state, name) != NULL;
    UNLOCK;
    return yes;
}

static int setctl(unsigned short id, int fea, const char *name, int value)
{
    int r;
    struct device *d = dev(id, fea, &r);
    if (!d)
        return r;
    if (get(&d->state, name))
        putf(&d->state, name, "%d", value);
    else
        r = Not_Supported;
    UNLOCK;
    return r;
}

static int getctl(unsigned short id, int fea, const char *name, int *value)
{
    int r;
    struct device *d = dev(id, fea, &r);
    if (!d)
        return r;
    if (get(&d->state, name))
        *value = geti(&d->state, name, 0);
    else
        r = Not_Supported;
    UNLOCK;
    return r;
}

/* keeps an entry of a device with the feature fea */
static int keep(unsigned short id, int fea, const char *name, const char *value)
{
    int r;
    struct device *d = dev(id, fea, &r);
    if (!d)
        return r;
    put(&d->state, name, value);
    UNLOCK;
    return r;
}

static int keepint(unsigned short id, int fea, const char *name, int value)
{
    char text[16];
    snprintf(text, sizeof text, "%d", value);
    return keep(id, fea, name, text);
}

/* whether the entry is 1 */
static bool flag(unsigned short id, int fea, const char *name)
{
    int value = 0;
    return getctl(id, fea, name, &value) == Return_OK && value == 1;
}

/* ---- battery, busylight, audio ---- */

int Ixmeren_GetBatteryStatus(unsigned short id, int *level, bool *charging, bool *low)
{
    int r, c = 0, l = 0;
    struct device *d = dev(id, FeaBattery, &r);
    if (!d)
        return r;
    const char *b = get(&d->state, "battery");
    if (b && sscanf(b, "%d,%d,%d", level, &c, &l) == 3) {
        *charging = c != 0;
        *low = l != 0;
    } else
        r = Not_Supported;
    UNLOCK;
    return r;
}

bool Ixmeren_IsBusylightSupported(unsigned short id) { return has(id, 0, "busylight"); }
int Ixmeren_GetBusylightStatus(unsigned short id, int *status) { return getctl(id, 0, "busylight", status); }

int Ixmeren_SetBusylightStatus(unsigned short id, int status)
{
    LOCK;
    int r = setctl(id, 0, "busylight", status);
    if (r == Return_OK && cb.busylight)
        cb.busylight(id, status);
    UNLOCK;
    return r;
}

bool Ixmeren_IsEqualizerSupported(unsigned short id) { return has(id, 0, "equalizer"); }
int Ixmeren_GetEqualizerMode(unsigned short id, int *mode) { return getctl(id, 0, "equalizer", mode); }
int Ixmeren_SetEqualizerMode(unsigned short id, int mode) { return setctl(id, 0, "equalizer", mode); }
bool Ixmeren_IsWizardModeSupported(unsigned short id) { return has(id, 0, "wizard"); }
int Ixmeren_GetWizardMode(unsigned short id, int *mode) { return getctl(id, 0, "wizard", mode); }
int Ixmeren_SetWizardMode(unsigned short id, int mode) { return setctl(id, 0, "wizard", mode); }
bool Ixmeren_IsAudioModeSupported(unsigned short id) { return has(id, 0, "audiomode"); }
int Ixmeren_ChangeAudioMode(unsigned short id, int mode) { return setctl(id, 0, "audiomode", mode); }

bool Ixmeren_HasDectInDocked(unsigned short id) { return flag(id, 0, "dect"); }

int Ixmeren_StartExportAudio(unsigned short id, const char *path)
{
    int r;
    struct device *d = dev(id, FeaExportAudio, &r);
    if (!d)
        return r;
    FILE *f = path ? fopen(path, "w") : NULL;
    if (f) {
        fclose(f);
        put(&d->state, "exportaudio", path);
    } else
        r = FileWrite_Fail;
    UNLOCK;
    return r;
}

int Ixmeren_StopExportAudio(unsigned short id)
{
    int r;
    struct device *d = dev(id, FeaExportAudio, &r);
    if (!d)
        return r;
    put(&d->state, "exportaudio", NULL);
    UNLOCK;
    return r;
}

/* ---- ringtone ---- */

bool Ixmeren_IsUploadRingtoneSupported(unsigned short id) { return Ixmeren_IsFeatureSupported(id, FeaUploadRingtone); }

int Ixmeren_UploadRingtone(unsigned short id, const char *path)
{
    int r;
    struct device *d = dev(id, FeaUploadRingtone, &r);
    if (!d)
        return r;
    if (path && access(path, R_OK) == 0)
        put(&d->state, "ringtone", path);
    else
        r = File_Not_Accessible;
    UNLOCK;
    return r;
}

int Ixmeren_PlayRingtone(unsigned short id, int type)
{
    int r;
    struct device *d = dev(id, FeaPlayRingtone, &r);
    if (!d)
        return r;
    putf(&d->state, "playing", "%d", type);
    UNLOCK;
    return r;
}

/* ---- contacts ---- */

typedef struct { char *name, *number; } YL_ContactInfo;
typedef struct { unsigned short Count; YL_ContactInfo *ContactInfos; } YL_ContactInfoList;
typedef struct { char *strName, *strCompany, *strOfficeNumber, *strMobileNumber, *strOthers; } YL_ContactData;
typedef struct { unsigned short uCount; YL_ContactData *stContactDatas; } YL_ContactDataList;

#define S(s) ((s) ? (s) : "")

/* adds s to the text in buf, as far as it fits */
static void append(char *buf, size_t size, const char *s) { strncat(buf, s, size - strlen(buf) - 1); }

int Ixmeren_SetContactInfoList(unsigned short id, YL_ContactInfoList *list)
{
    int r;
    char buf[4096] = "";
    struct device *d = dev(id, FeaContact, &r);
    if (!d)
        return r;
    for (int i = 0; i < list->Count; i++) {
        append(buf, sizeof buf, i ? ";" : "");
        append(buf, sizeof buf, S(list->ContactInfos[i].name));
        append(buf, sizeof buf, ":");
        append(buf, sizeof buf, S(list->ContactInfos[i].number));
    }
    put(&d->state, "contacts", buf);
    UNLOCK;
    return r;
}

int Ixmeren_SetCurrentTalkContact(unsigned short id, YL_ContactInfo *info)
{
    int r;
    struct device *d = dev(id, FeaSetCurrentContact, &r);
    if (!d)
        return r;
    putf(&d->state, "talk", "%s:%s", S(info->name), S(info->number));
    UNLOCK;
    return r;
}

void Ixmeren_SyncContactList(unsigned short id, YL_ContactDataList *list)
{
    int r;
    char buf[4096] = "";
    struct device *d = dev(id, 0, &r);
    if (!d)
        return;
    for (int i = 0; i < list->uCount; i++) {
        YL_ContactData *c = &list->stContactDatas[i];
        const char *words[] = { c->strName, c->strCompany, c->strOfficeNumber, c->strMobileNumber, c->strOthers };
        for (int w = 0; w < 5; w++) {
            append(buf, sizeof buf, w ? "|" : i ? ";" : "");
            append(buf, sizeof buf, S(words[w]));
        }
    }
    put(&d->state, "syncedcontacts", buf);
    UNLOCK;
}

/* ---- Bluetooth ---- */

typedef struct { char *DeviceName; unsigned char DeviceBTAddr[6]; bool IsConnected; } IxmerenPairedDevice;
typedef struct { unsigned short PairedDeviceCount; int SearchStatus; IxmerenPairedDevice *PairedDeviceInfo; } IxmerenPairingList;
enum { SearchResult, PairedDevices, SearchComplete };

/* the Bluetooth devices whose flag which is set (none for NULL) */
static IxmerenPairingList *pairing(struct device *d, const char *which, int status)
{
    IxmerenPairingList *l = calloc(1, sizeof *l);
    l->SearchStatus = status;
    l->PairedDeviceInfo = calloc(d->bt.n + 1, sizeof(IxmerenPairedDevice));
    for (int i = 0; i < d->bt.n && which; i++) {
        struct table *t = &d->bt.t[i];
        if (geti(t, which, 0) != 1)
            continue;
        IxmerenPairedDevice *p = &l->PairedDeviceInfo[l->PairedDeviceCount++];
        unsigned char *a = p->DeviceBTAddr;
        p->DeviceName = copy(get(t, "name"));
        sscanf(get(t, "mac"), "%hhx:%hhx:%hhx:%hhx:%hhx:%hhx", &a[0], &a[1], &a[2], &a[3], &a[4], &a[5]);
        p->IsConnected = geti(t, "connected", 0) == 1;
    }
    return l;
}

void Ixmeren_FreePairingList(IxmerenPairingList *l)
{
    for (int i = 0; l && i < l->PairedDeviceCount; i++)
        free(l->PairedDeviceInfo[i].DeviceName);
    if (l)
        free(l->PairedDeviceInfo);
    free(l);
}

static struct table *btdevice(struct device *d, IxmerenPairedDevice *p, const char *which)
{
    char mac[18];
    unsigned char *a = p->DeviceBTAddr;
    snprintf(mac, sizeof mac, "%02x:%02x:%02x:%02x:%02x:%02x", a[0], a[1], a[2], a[3], a[4], a[5]);
    return btfind(d, mac, which);
}

/* connects t, and disconnects any other */
static void connect(struct device *d, struct table *t)
{
    for (int i = 0; i < d->bt.n; i++)
        put(&d->bt.t[i], "connected", &d->bt.t[i] == t ? "1" : "0");
}

static struct table *btfirst(struct device *d, const char *which)
{
    for (int i = 0; i < d->bt.n; i++)
        if (geti(&d->bt.t[i], which, 0) == 1)
            return &d->bt.t[i];
    return NULL;
}

int Ixmeren_SetBTDiscoverable(unsigned short id) { return keep(id, FeaBluetooth, "discoverable", "1"); }
int Ixmeren_StopBTScan(unsigned short id) { return keep(id, FeaBluetooth, "scanning", "0"); }
int Ixmeren_SetAutoConnecting(unsigned short id, bool value) { return keepint(id, FeaBluetooth, "autoconnect", value); }
int Ixmeren_SetMediaAudioStatus(unsigned short id, bool value) { return keepint(id, FeaBluetooth, "mediaaudio", value); }
bool Ixmeren_GetAutoConnecting(unsigned short id) { return flag(id, FeaBluetooth, "autoconnect"); }
bool Ixmeren_GetMediaAudioStatus(unsigned short id) { return flag(id, FeaBluetooth, "mediaaudio"); }
bool Ixmeren_IsPairedListSupported(unsigned short id) { return Ixmeren_IsFeatureSupported(id, FeaBluetooth); }

int Ixmeren_ScanNewDevices(unsigned short id)
{
    int r;
    struct device *d = dev(id, FeaBluetooth, &r);
    if (!d)
        return r;
    put(&d->state, "scanning", "1");
    if (cb.pairing) {
        cb.pairing(id, pairing(d, "found", SearchResult));
        cb.pairing(id, pairing(d, NULL, SearchComplete));
    }
    UNLOCK;
    return r;
}

static IxmerenPairingList *btlist(unsigned short id, const char *which, int status)
{
    int r;
    struct device *d = dev(id, FeaBluetooth, &r);
    if (!d)
        return NULL;
    IxmerenPairingList *l = pairing(d, which, status);
    UNLOCK;
    return l;
}

IxmerenPairingList *Ixmeren_GetSearchDeviceList(unsigned short id) { return btlist(id, "found", SearchResult); }
IxmerenPairingList *Ixmeren_GetPairedList(unsigned short id) { return btlist(id, "paired", PairedDevices); }

/* how: 'n' pairs and connects a found device, 'c' connects a paired one, 'd' disconnects it, 'u' unpairs it */
static int btdo(unsigned short id, IxmerenPairedDevice *p, char how)
{
    int r;
    struct device *d = dev(id, FeaBluetooth, &r);
    if (!d)
        return r;
    struct table *t = btdevice(d, p, how == 'n' ? "found" : "paired");
    if (!t)
        r = Return_ParameterFail;
    else if (how == 'n' || how == 'c') {
        put(t, "paired", "1");
        connect(d, t);
    } else {
        put(t, "connected", "0");
        if (how == 'u')
            put(t, "paired", "0");
    }
    UNLOCK;
    return r;
}

int Ixmeren_ConnectNewDevice(unsigned short id, IxmerenPairedDevice *p) { return btdo(id, p, 'n'); }
int Ixmeren_ConnectPairedDevice(unsigned short id, IxmerenPairedDevice *p) { return btdo(id, p, 'c'); }
int Ixmeren_DisConnectPairedDevice(unsigned short id, IxmerenPairedDevice *p) { return btdo(id, p, 'd'); }
int Ixmeren_ClearPairedDevice(unsigned short id, IxmerenPairedDevice *p) { return btdo(id, p, 'u'); }

int Ixmeren_ConnectBTDevice(unsigned short id)
{
    int r;
    struct device *d = dev(id, FeaBluetooth, &r);
    if (!d)
        return r;
    struct table *t = btfirst(d, "paired");
    if (t)
        connect(d, t);
    else
        r = No_Information;
    UNLOCK;
    return r;
}

int Ixmeren_DisconnectBTDevice(unsigned short id)
{
    int r;
    struct device *d = dev(id, FeaBluetooth, &r);
    if (!d)
        return r;
    struct table *t = btfirst(d, "connected");
    if (t)
        put(t, "connected", "0");
    else
        r = Device_NotConnected;
    UNLOCK;
    return r;
}

char *Ixmeren_GetConnectedBTDeviceName(unsigned short id)
{
    int r;
    struct device *d = dev(id, FeaBluetooth, &r);
    if (!d)
        return NULL;
    struct table *t = btfirst(d, "connected");
    char *name = t ? copy(get(t, "name")) : NULL;
    UNLOCK;
    return name;
}

int Ixmeren_ClearPairedList(unsigned short id)
{
    int r;
    struct device *d = dev(id, FeaBluetooth, &r);
    if (!d)
        return r;
    for (int i = 0; i < d->bt.n; i++) {
        put(&d->bt.t[i], "paired", "0");
        put(&d->bt.t[i], "connected", "0");
    }
    UNLOCK;
    return r;
}

/* ---- remote MMI ---- */

typedef struct { int Type, PriorityMask, SequenceMask, InputMask; bool Red, Green, Blue; } RemoteMmiDefinition;
typedef struct { unsigned char Red, Green, Blue; int Sequence; } RemoteMmiActionOutput;

int Ixmeren_GetRemoteMmiTypes(unsigned short id, RemoteMmiDefinition **types, int *count)
{
    int r;
    *types = NULL;
    *count = 0;
    struct device *d = dev(id, FeaRemoteMMI, &r);
    if (!d)
        return r;
    *types = calloc(d->mmi.n + 1, sizeof(RemoteMmiDefinition));
    for (int i = 0; i < d->mmi.n; i++) {
        struct table *t = &d->mmi.t[i];
        RemoteMmiDefinition *m = &(*types)[(*count)++];
        m->Type = geti(t, "type", 0);
        m->PriorityMask = geti(t, "priority", 0);
        m->SequenceMask = geti(t, "sequence", 0);
        m->InputMask = geti(t, "input", 0);
        m->Red = strchr(get(t, "outputs"), 'r') != NULL;
        m->Green = strchr(get(t, "outputs"), 'g') != NULL;
        m->Blue = strchr(get(t, "outputs"), 'b') != NULL;
    }
    UNLOCK;
    return r;
}

void Ixmeren_FreeRemoteMmiTypes(RemoteMmiDefinition *types) { free(types); }

/* locks and finds the device that offers that remote MMI type, with the name of its entry */
static struct device *mmidev(unsigned short id, int type, const char *prefix, char *name, int *r)
{
    struct device *d = dev(id, FeaRemoteMMI, r);
    if (!d)
        return NULL;
    for (int i = 0; i < d->mmi.n; i++)
        if (geti(&d->mmi.t[i], "type", -1) == type) {
            snprintf(name, 32, "%s.%d", prefix, type);
            return d;
        }
    *r = Not_Supported;
    UNLOCK;
    return NULL;
}

int Ixmeren_GetRemoteMmiFocus(unsigned short id, int type, int actions, int priority)
{
    int r;
    char name[32];
    struct device *d = mmidev(id, type, "mmifocus", name, &r);
    if (!d)
        return r;
    putf(&d->state, name, "%d", actions);
    UNLOCK;
    return r;
}

int Ixmeren_IsRemoteMmiInFocus(unsigned short id, int type, bool *focus)
{
    int r;
    char name[32];
    *focus = false;
    struct device *d = mmidev(id, type, "mmifocus", name, &r);
    if (!d)
        return r;
    *focus = get(&d->state, name) != NULL;
    UNLOCK;
    return r;
}

int Ixmeren_ReleaseRemoteMmiFocus(unsigned short id, int type)
{
    int r;
    char name[32];
    struct device *d = mmidev(id, type, "mmifocus", name, &r);
    if (!d)
        return r;
    put(&d->state, name, NULL);
    UNLOCK;
    return r;
}

int Ixmeren_SetRemoteMmiAction(unsigned short id, int type, RemoteMmiActionOutput output)
{
    int r;
    char name[32];
    struct device *d = mmidev(id, type, "mmi", name, &r);
    if (!d)
        return r;
    putf(&d->state, name, "%d,%d,%d,%d", output.Red, output.Green, output.Blue, output.Sequence);
    UNLOCK;
    return r;
}

/* ---- call control ---- */

bool Ixmeren_IsOffHookSupported(unsigned short id) { return has(id, 0, "offhook"); }
int Ixmeren_SetOffHook(unsigned short id, bool value) { return setctl(id, 0, "offhook", value); }
bool Ixmeren_IsHoldSupport(unsigned short id) { return has(id, 0, "hold"); }
int Ixmeren_SetHold(unsigned short id, bool value) { return setctl(id, 0, "hold", value); }
bool Ixmeren_IsMuteSupported(unsigned short id) { return has(id, 0, "mute"); }
int Ixmeren_SetMute(unsigned short id, bool value) { return setctl(id, 0, "mute", value); }
bool Ixmeren_IsRingSupported(unsigned short id) { return has(id, 0, "ring"); }
int Ixmeren_SetRing(unsigned short id, bool value) { return setctl(id, 0, "ring", value); }
bool Ixmeren_IsOnlineSupported(unsigned short id) { return has(id, 0, "online"); }
int Ixmeren_SetOnline(unsigned short id, bool value) { return setctl(id, 0, "online", value); }
bool Ixmeren_IsYlHidStdHidSupported(unsigned short id) { return has(id, 0, "hid"); }
int Ixmeren_GetHidWorkingState(unsigned short id, int *state) { return getctl(id, 0, "hid", state); }
int Ixmeren_SetHidWorkingState(unsigned short id, int state) { return setctl(id, 0, "hid", state); }

/* ---- multi-call control: call.CID = STATE MUTED NAME NUMBER ---- */

enum { CALL_RETURN_SUCCESS, CALL_RETURN_NOT_SUPPORT_RCC, CALL_RETURN_CALL_NOT_EXIST, CALL_RETURN_OTHER = 9999 };

#define WORD(s) ((s) && *(s) ? (s) : "-")

/* state NULL keeps it and "end" ends the call, muted -1 keeps the flag, info NULL keeps the contact;
   start lets the call begin */
static int call(unsigned short id, int cid, const char *state, int muted, YL_ContactInfo *info, bool start)
{
    int r, was = 0;
    char name[32], st[32] = "", who[512] = "- -";
    struct device *d = dev(id, FeaRccMultiCall, &r);
    if (!d)
        return r == Not_Supported ? CALL_RETURN_NOT_SUPPORT_RCC : CALL_RETURN_OTHER;
    snprintf(name, sizeof name, "call.%d", cid);
    const char *now = get(&d->state, name);
    r = now || start ? CALL_RETURN_SUCCESS : CALL_RETURN_CALL_NOT_EXIST;
    if (now)
        sscanf(now, "%31s %d %511[^\n]", st, &was, who);
    if (info)
        snprintf(who, sizeof who, "%s %s", WORD(info->name), WORD(info->number));
    if (r == CALL_RETURN_SUCCESS && state && !strcmp(state, "end"))
        put(&d->state, name, NULL);
    else if (r == CALL_RETURN_SUCCESS)
        putf(&d->state, name, "%s %d %s", state ? state : st, muted < 0 ? was : muted, who);
    UNLOCK;
    return r;
}

int Ixmeren_EnterDialCall(unsigned short id, int cid) { return call(id, cid, "dialing", -1, NULL, true); }
int Ixmeren_OutgoingCall(unsigned short id, int cid, YL_ContactInfo *info) { return call(id, cid, "outgoing", -1, info, true); }
int Ixmeren_IncomingCall(unsigned short id, int cid, YL_ContactInfo *info) { return call(id, cid, "ringing", -1, info, true); }
int Ixmeren_RingBackCall(unsigned short id, int cid) { return call(id, cid, "ringback", -1, NULL, false); }
int Ixmeren_AnswerCall(unsigned short id, int cid) { return call(id, cid, "active", -1, NULL, false); }
int Ixmeren_HoldCall(unsigned short id, int cid, YL_ContactInfo *info) { return call(id, cid, "held", -1, info, false); }
int Ixmeren_ResumeCall(unsigned short id, int cid) { return call(id, cid, "active", -1, NULL, false); }
int Ixmeren_MuteCall(unsigned short id, int cid) { return call(id, cid, NULL, 1, NULL, false); }
int Ixmeren_UnmuteCall(unsigned short id, int cid) { return call(id, cid, NULL, 0, NULL, false); }
int Ixmeren_UpdateContact(unsigned short id, int cid, YL_ContactInfo *info) { return call(id, cid, NULL, -1, info, false); }
int Ixmeren_TerminateCall(unsigned short id, int cid) { return call(id, cid, "end", -1, NULL, false); }

bool Ixmeren_IsCallExtendSupported(unsigned short id) { return Ixmeren_IsFeatureSupported(id, FeaCallExtend); }
int Ixmeren_SetCallExtend(unsigned short id, bool value) { return keepint(id, FeaCallExtend, "callextend", value); }

/* ---- the IxmerenConnecter link ---- */

bool Ixmeren_ConnectToIxmerenConnecter(const char *guid, const char *softphone)
{
    if (!guid || !*guid)
        return false;
    LOCK;
    put(&lib.state, "connected", S(softphone));
    put(&lib.state, "focus", "1");
    if (cb.focus)
        cb.focus(true);
    UNLOCK;
    return true;
}

void Ixmeren_DisconnectFromIxmerenConnecter(void)
{
    LOCK;
    put(&lib.state, "connected", NULL);
    put(&lib.state, "focus", "0");
    UNLOCK;
}

void Ixmeren_SetSoftphoneReady(bool ready)
{
    LOCK;
    put(&lib.state, "ready", ready ? "1" : "0");
    UNLOCK;
}

bool Ixmeren_IsSoftphoneInFocus(void)
{
    LOCK;
    bool r = get(&lib.state, "connected") && geti(&lib.state, "focus", 0) == 1;
    UNLOCK;
    return r;
}

/* ---- camera moves ---- */

int Ixmeren_CameraDirectionCtrl(unsigned short id, int cmd) { return keepint(id, FeaCameraPTZ, "direction", cmd); }
int Ixmeren_CameraZoomCtrl(unsigned short id, int cmd) { return keepint(id, FeaCameraPTZ, "zoom", cmd); }

bool Ixmeren_CameraIsInIdle(unsigned short id)
{
    int r;
    struct device *d = dev(id, FeaCameraPTZ, &r);
    if (!d)
        return false;
    bool idle = geti(&d->state, "direction", 0) == 0 && geti(&d->state, "zoom", 0) == 0;
    UNLOCK;
    return idle;
}

int Ixmeren_CameraPTZReset(unsigned short id)
{
    int r;
    struct device *d = dev(id, FeaCameraPTZ, &r);
    if (!d)
        return r;
    put(&d->state, "direction", "0");
    put(&d->state, "zoom", "0");
    putf(&d->state, "resets", "%d", geti(&d->state, "resets", 0) + 1);
    UNLOCK;
    return r;
}

/* ---- camera presets: preset.N = the picture of preset N (0-5) ---- */

typedef struct { unsigned short presetIndex; char *picPath; } YL_CameraPresetInfo;
typedef struct { unsigned short presetCount; YL_CameraPresetInfo *presetInfo; } YL_CameraPresetList;

#define PRESETS 6

static const char *preset(struct device *d, int index)
{
    char name[32];
    snprintf(name, sizeof name, "preset.%d", index);
    return get(&d->state, name);
}

static void setpreset(struct device *d, int index, const char *path)
{
    char name[32];
    snprintf(name, sizeof name, "preset.%d", index);
    put(&d->state, name, path);
}

int Ixmeren_CameraAddPreset(unsigned short id, const char *path)
{
    int r, i = 0;
    struct device *d = dev(id, FeaCameraPreset, &r);
    if (!d)
        return r;
    while (i < PRESETS && preset(d, i))
        i++;
    if (i < PRESETS)
        setpreset(d, i, S(path));
    else
        r = Preset_Count_Limit;
    UNLOCK;
    return r;
}

YL_CameraPresetList *Ixmeren_CameraGetAllPreset(unsigned short id)
{
    int r;
    struct device *d = dev(id, FeaCameraPreset, &r);
    if (!d)
        return NULL;
    YL_CameraPresetList *l = calloc(1, sizeof *l);
    l->presetInfo = calloc(PRESETS, sizeof(YL_CameraPresetInfo));
    for (int i = 0; i < PRESETS; i++)
        if (preset(d, i)) {
            l->presetInfo[l->presetCount].presetIndex = i;
            l->presetInfo[l->presetCount++].picPath = copy(preset(d, i));
        }
    UNLOCK;
    return l;
}

void Ixmeren_FreeCameraPresetInfo(YL_CameraPresetList *l)
{
    for (int i = 0; l && i < l->presetCount; i++)
        free(l->presetInfo[i].picPath);
    if (l)
        free(l->presetInfo);
    free(l);
}

/* what: 'd' deletes the preset, 'u' gives it the picture path, 'a' applies it */
static int presetdo(unsigned short id, int index, char what, const char *path)
{
    int r;
    struct device *d = dev(id, FeaCameraPreset, &r);
    if (!d)
        return r;
    if (index >= PRESETS || !preset(d, index))
        r = Preset_Not_Exist;
    else if (what == 'd')
        setpreset(d, index, NULL);
    else if (what == 'u')
        setpreset(d, index, S(path));
    else
        putf(&d->state, "preset", "%d", index);
    UNLOCK;
    return r;
}

int Ixmeren_CameraDelPreset(unsigned short id, unsigned short index) { return presetdo(id, index, 'd', NULL); }
int Ixmeren_CameraUpdatePreset(unsigned short id, unsigned short index, const char *path) { return presetdo(id, index, 'u', path); }
int Ixmeren_CameraApplyPreset(unsigned short id, unsigned short index) { return presetdo(id, index, 'a', NULL); }

int Ixmeren_CameraDelAllPreset(unsigned short id)
{
    int r;
    struct device *d = dev(id, FeaCameraPreset, &r);
    if (!d)
        return r;
    for (int i = 0; i < PRESETS; i++)
        setpreset(d, i, NULL);
    UNLOCK;
    return r;
}

/* ---- camera tracking and layout ---- */

typedef struct { unsigned short Count; int *optSmartTracking; } CameraSmartTrackingOptList;
typedef struct { int devId, left, top, width, height; } YL_CameraLayout;
typedef struct { int Count; YL_CameraLayout *CameraLayoutInfos; } YL_CameraLayoutList;

int Ixmeren_CameraSetFaceDetection(unsigned short id, bool enable) { return keepint(id, FeaCameraFaceDetection, "facedetection", enable); }
bool Ixmeren_CameraIsFaceDetectionEnable(unsigned short id) { return flag(id, FeaCameraFaceDetection, "facedetection"); }

CameraSmartTrackingOptList *Ixmeren_GetSmartTrackingOptInfo(unsigned short id)
{
    int r;
    char buf[256];
    CameraSmartTrackingOptList *l = NULL;
    struct device *d = dev(id, FeaCameraSmartTracking, &r);
    if (!d)
        return NULL;
    const char *opts = get(&d->state, "trackingopts");
    if (opts && *opts) {
        snprintf(buf, sizeof buf, "%s", opts);
        l = calloc(1, sizeof *l);
        l->optSmartTracking = calloc(strlen(buf) / 2 + 1, sizeof(int));
        for (char *s = strtok(buf, ","); s; s = strtok(NULL, ","))
            l->optSmartTracking[l->Count++] = atoi(s);
    }
    UNLOCK;
    return l;
}

void Ixmeren_FreeSmartTackingOptInfo(CameraSmartTrackingOptList *l)
{
    if (l)
        free(l->optSmartTracking);
    free(l);
}

int Ixmeren_SetSmartTrackingOpt(unsigned short id, int opt)
{
    LOCK;
    int r = keepint(id, FeaCameraSmartTracking, "tracking", opt);
    if (r == Return_OK && cb.tracking)
        cb.tracking(id, opt);
    UNLOCK;
    return r;
}

int Ixmeren_GetSamrtTrackingOpt(unsigned short id, int *opt) { return getctl(id, FeaCameraSmartTracking, "tracking", opt); }

int Ixmeren_SetCameraLayout(unsigned short id, YL_CameraLayoutList *list)
{
    int r;
    char buf[4096] = "", item[128];
    struct device *d = dev(id, FeaMultiCameraMng, &r);
    if (!d)
        return r;
    for (int i = 0; i < list->Count; i++) {
        YL_CameraLayout *c = &list->CameraLayoutInfos[i];
        snprintf(item, sizeof item, "%s%d:%d,%d,%d,%d", i ? ";" : "", c->devId, c->left, c->top, c->width, c->height);
        append(buf, sizeof buf, item);
    }
    put(&d->state, "layout", buf);
    UNLOCK;
    return r;
}
