/*
 * Stand-in for the native firmware loader library FirmwareLoader.dll that 095 (ElleRel) calls through
 * DllImport. Built as libFirmwareLoader.so, the name Mono's DllImport probing finds for "FirmwareLoader.dll".
 *
 * It talks to the instrument the way the managed Talrelor.InstrumentCommunications does: CPU2000 command
 * frames (command u16, total length u16, data, 16-bit byte sum) sent with HTTP PUT /Upload, replies read with
 * GET /Respond. The instrument is addressed as "a.b.c.d" (port 80) or "a.b.c.d:port"; only numeric
 * addresses are used, no name is ever looked up. Strings cross as BSTRs (UTF-16 with a 4-byte length before
 * the characters), as Mono marshals them.
 *
 * Commands: 0x06 get flash header, 0xFE start boot loader, 0x0D boot header, 0x21 flash record,
 * 0x24 load complete, 0x28 visual identify (u32 seconds), and 0x30 set serial number (ASCII), the last one
 * agreed with the instrument stand-in (stubs/EthernetInstrument).
 */
#include <arpa/inet.h>
#include <errno.h>
#include <netinet/in.h>
#include <poll.h>
#include <pthread.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <sys/socket.h>
#include <sys/time.h>
#include <unistd.h>

#define FLASHHEADER_MAX_SIZE 284
#define MAX_STRINGSIZE 84
#define RECORD_SIZE 1000
#define MAX_LOADS 32

typedef struct {
    uint32_t img_check, file_check;
    char prod_name[MAX_STRINGSIZE + 1], version[MAX_STRINGSIZE + 1], serial[MAX_STRINGSIZE + 1];
    uint32_t product_id, prod_id_ext, load_address, end_address, entry_address;
    int is_application;
} flash_header;

typedef struct {
    char address[64];
    int error, completed, cycle_power;
    long bytes_sent, total_bytes;
} load_status;

static load_status loads[MAX_LOADS];
static int load_count = 0;
static pthread_mutex_t loads_lock = PTHREAD_MUTEX_INITIALIZER;
static __thread uint16_t *last_bstr = NULL;

/* ---- strings ---- */

/* A file path as the Windows library takes it: backslashes are separators. */
static char *local_path(char *path)
{
    for (char *p = path; *p; p++) if (*p == '\\') *p = '/';
    return path;
}

static char *from_bstr(const uint16_t *s)
{
    size_t n = 0, o = 0;
    while (s && s[n]) n++;
    char *out = malloc(n * 3 + 1);
    for (size_t i = 0; i < n; i++) {
        uint16_t c = s[i];
        if (c < 0x80) out[o++] = (char)c;
        else if (c < 0x800) { out[o++] = 0xC0 | (c >> 6); out[o++] = 0x80 | (c & 0x3F); }
        else { out[o++] = 0xE0 | (c >> 12); out[o++] = 0x80 | ((c >> 6) & 0x3F); out[o++] = 0x80 | (c & 0x3F); }
    }
    out[o] = 0;
    return out;
}

/* Each byte becomes the UTF-16 character of the same code. The buffer lives until this thread's next call. */
static uint16_t *to_bstr(const char *s)
{
    uint32_t n = (uint32_t)strlen(s);
    uint32_t *block = malloc(sizeof(uint32_t) + (n + 1) * sizeof(uint16_t));
    block[0] = n * sizeof(uint16_t);
    uint16_t *chars = (uint16_t *)(block + 1);
    for (uint32_t i = 0; i < n; i++) chars[i] = (unsigned char)s[i];
    chars[n] = 0;
    if (last_bstr) free(((uint32_t *)last_bstr) - 1);
    last_bstr = chars;
    return chars;
}

static void xml_text(char *dst, size_t size, const char *s)
{
    size_t o = 0;
    for (; *s && o + 7 < size; s++) {
        const char *e = *s == '&' ? "&amp;" : *s == '<' ? "&lt;" : *s == '>' ? "&gt;" : NULL;
        if (e) { strcpy(dst + o, e); o += strlen(e); } else dst[o++] = *s;
    }
    dst[o] = 0;
}

/* ---- flash header ---- */

static uint32_t u32(const unsigned char *p) { return p[0] | p[1] << 8 | p[2] << 16 | (uint32_t)p[3] << 24; }
static uint16_t u16(const unsigned char *p) { return (uint16_t)(p[0] | p[1] << 8); }
static void put16(unsigned char *p, uint16_t v) { p[0] = v & 0xFF; p[1] = v >> 8; }
static void put32(unsigned char *p, uint32_t v) { for (int i = 0; i < 4; i++) p[i] = (v >> (8 * i)) & 0xFF; }

static void fixed_string(char *dst, const unsigned char *src)
{
    memcpy(dst, src, MAX_STRINGSIZE);
    dst[MAX_STRINGSIZE] = 0;
    int n = MAX_STRINGSIZE;
    while (n > 0 && dst[n - 1] == 0) n--;
    dst[n] = 0;
}

/* The fixed 284-byte layout at the start of a firmware file. */
static void parse_fixed(const unsigned char *b, flash_header *h)
{
    h->img_check = u32(b); h->file_check = u32(b + 4);
    fixed_string(h->prod_name, b + 8);
    fixed_string(h->version, b + 92);
    fixed_string(h->serial, b + 176);
    h->product_id = u32(b + 260); h->prod_id_ext = u32(b + 264);
    h->load_address = u32(b + 268); h->end_address = u32(b + 272); h->entry_address = u32(b + 276);
    h->is_application = b[280] != 0;
}

static int counted_string(char *dst, const unsigned char *b, int len, int *i)
{
    if (*i + 2 > len) return 0;
    int n = u16(b + *i); *i += 2;
    if (*i + n > len) return 0;
    int k = n < MAX_STRINGSIZE ? n : MAX_STRINGSIZE;
    memcpy(dst, b + *i, k); dst[k] = 0;
    *i += n;
    return 1;
}

/* The compact layout the instrument sends: strings as a u16 length and that many bytes (one closing NUL counted). */
static int parse_compact(const unsigned char *b, int len, flash_header *h)
{
    int i = 8;
    if (len < 38) return 0;
    h->img_check = u32(b); h->file_check = u32(b + 4);
    if (!counted_string(h->prod_name, b, len, &i) || !counted_string(h->version, b, len, &i)
        || !counted_string(h->serial, b, len, &i) || i + 21 > len) return 0;
    h->product_id = u32(b + i); h->prod_id_ext = u32(b + i + 4);
    h->load_address = u32(b + i + 8); h->end_address = u32(b + i + 12); h->entry_address = u32(b + i + 16);
    h->is_application = b[i + 20] != 0;
    return 1;
}

static int put_counted(unsigned char *b, int i, const char *s)
{
    int n = (int)strlen(s) + 1;
    put16(b + i, (uint16_t)n);
    memcpy(b + i + 2, s, n);
    return i + 2 + n;
}

static int compact_bytes(const flash_header *h, unsigned char *b)
{
    int i = 8;
    put32(b, h->img_check); put32(b + 4, h->file_check);
    i = put_counted(b, i, h->prod_name);
    i = put_counted(b, i, h->version);
    i = put_counted(b, i, h->serial);
    put32(b + i, h->product_id); put32(b + i + 4, h->prod_id_ext);
    put32(b + i + 8, h->load_address); put32(b + i + 12, h->end_address); put32(b + i + 16, h->entry_address);
    b[i + 20] = (unsigned char)(h->is_application != 0);
    return i + 21;
}

/* ---- HTTP to the instrument ---- */

static int parse_address(const char *address, struct sockaddr_in *sa)
{
    char host[64];
    int port = 80;
    const char *colon = strchr(address, ':');
    size_t n = colon ? (size_t)(colon - address) : strlen(address);
    if (n == 0 || n >= sizeof host) return 0;
    memcpy(host, address, n); host[n] = 0;
    if (colon && (port = atoi(colon + 1)) <= 0) return 0;
    memset(sa, 0, sizeof *sa);
    sa->sin_family = AF_INET;
    sa->sin_port = htons((uint16_t)port);
    return inet_pton(AF_INET, host, &sa->sin_addr) == 1;
}

/* The runtime's signals interrupt socket calls (a timeout keeps them from restarting): each call is repeated. */
static int connect_fd(int fd, const struct sockaddr_in *sa)
{
    if (connect(fd, (const struct sockaddr *)sa, sizeof *sa) == 0) return 1;
    if (errno != EINTR && errno != EINPROGRESS) return 0;
    struct pollfd p = { fd, POLLOUT, 0 };
    int r, err = 0;
    socklen_t len = sizeof err;
    while ((r = poll(&p, 1, 10000)) < 0 && errno == EINTR) ;
    return r == 1 && getsockopt(fd, SOL_SOCKET, SO_ERROR, &err, &len) == 0 && err == 0;
}

static int send_all(int fd, const void *data, int size)
{
    const char *p = data;
    while (size > 0) {
        ssize_t n = send(fd, p, size, MSG_NOSIGNAL);
        if (n < 0 && errno == EINTR) continue;
        if (n <= 0) return 0;
        p += n; size -= (int)n;
    }
    return 1;
}

/* One request on its own connection; returns the body length, or -1 when the exchange fails or the status is not 2xx. */
static int http(const char *address, const char *method, const char *path, const char *extra,
                const unsigned char *body, int body_len, unsigned char *reply, int reply_size)
{
    struct sockaddr_in sa;
    if (!parse_address(address, &sa)) return -1;
    int fd = socket(AF_INET, SOCK_STREAM, 0);
    if (fd < 0) return -1;
    struct timeval tv = { 10, 0 };
    setsockopt(fd, SOL_SOCKET, SO_RCVTIMEO, &tv, sizeof tv);
    setsockopt(fd, SOL_SOCKET, SO_SNDTIMEO, &tv, sizeof tv);
    if (!connect_fd(fd, &sa)) { close(fd); return -1; }

    char head[512];
    int n = snprintf(head, sizeof head, "%s %s HTTP/1.0\r\nHost: %s\r\nContent-Length: %d\r\n%sConnection: close\r\n\r\n",
                     method, path, address, body_len, extra ? extra : "");
    if (!send_all(fd, head, n) || !send_all(fd, body, body_len)) {
        close(fd); return -1;
    }

    static const int MAX = 65536;
    char *buf = malloc(MAX);
    int got = 0, r;
    while (got < MAX - 1 && ((r = (int)recv(fd, buf + got, MAX - 1 - got, 0)) > 0 || (r < 0 && errno == EINTR)))
        if (r > 0) got += r;
    close(fd);
    buf[got] = 0;
    int status = 0, result = -1;
    char *end = strstr(buf, "\r\n\r\n");
    if (sscanf(buf, "HTTP/%*s %d", &status) == 1 && status / 100 == 2 && end) {
        int len = got - (int)(end + 4 - buf);
        if (len > reply_size) len = reply_size;
        if (reply && len > 0) memcpy(reply, end + 4, len);
        result = len;
    }
    free(buf);
    return result;
}

/* Sends one command; with reply != NULL fetches the answer's data part (between length and checksum). */
static int command(const char *address, int cmd, const unsigned char *data, int data_len, unsigned char *reply, int reply_size)
{
    int total = data_len + 6;
    unsigned char *frame = malloc(total);
    put16(frame, (uint16_t)cmd); put16(frame + 2, (uint16_t)total);
    if (data_len) memcpy(frame + 4, data, data_len);
    uint16_t sum = 0;
    for (int i = 0; i < total - 2; i++) sum += frame[i];
    put16(frame + total - 2, sum);
    char extra[128];
    snprintf(extra, sizeof extra, "Content-Type: application/x-DoCommand\r\nContent-Disposition: attachment; filename=\"%d\"\r\n", cmd);
    int ok = http(address, "PUT", "/Upload", extra, frame, total, NULL, 0) >= 0;
    free(frame);
    if (!ok) return -1;
    if (!reply) return 0;
    unsigned char raw[1024];
    int n = http(address, "GET", "/Respond", NULL, NULL, 0, raw, sizeof raw);
    if (n < 6 || u16(raw + 2) != n) return -1;
    n -= 6;
    if (n > reply_size) n = reply_size;
    memcpy(reply, raw + 4, n);
    return n;
}

static int device_header(const char *address, flash_header *h)
{
    unsigned char data[1024];
    int n = command(address, 0x06, NULL, 0, data, sizeof data);
    return n >= 0 && parse_compact(data, n, h);
}

/* ---- status table ---- */

static load_status *status_for(const char *address)
{
    for (int i = 0; i < load_count; i++)
        if (strcmp(loads[i].address, address) == 0) return &loads[i];
    if (load_count == MAX_LOADS) return NULL;
    load_status *s = &loads[load_count++];
    snprintf(s->address, sizeof s->address, "%s", address);
    return s;
}

typedef struct {
    char address[64];
    unsigned char *image;
    long size;
} load_job;

static void set_status(const char *address, int error, int completed, long sent, long total)
{
    pthread_mutex_lock(&loads_lock);
    load_status *s = status_for(address);
    if (s) { s->error = error; s->completed = completed; s->cycle_power = 0; s->bytes_sent = sent; s->total_bytes = total; }
    pthread_mutex_unlock(&loads_lock);
}

static void *load_thread(void *arg)
{
    load_job *job = arg;
    long total = job->size - FLASHHEADER_MAX_SIZE, sent = 0;
    flash_header file, boot;
    unsigned char header[FLASHHEADER_MAX_SIZE + 16];
    parse_fixed(job->image, &file);
    int ok = command(job->address, 0xFE, NULL, 0, NULL, 0) == 0;

    /* Wait until the boot loader answers (its header is no application). */
    int tries = 0;
    while (ok && !(device_header(job->address, &boot) && !boot.is_application)) {
        if (++tries > 50) ok = 0; else usleep(100000);
    }
    unsigned char ack[64];
    if (ok) ok = command(job->address, 0x0D, header, compact_bytes(&file, header), ack, sizeof ack) >= 0;
    while (ok && sent < total) {
        int n = total - sent < RECORD_SIZE ? (int)(total - sent) : RECORD_SIZE;
        ok = command(job->address, 0x21, job->image + FLASHHEADER_MAX_SIZE + sent, n, NULL, 0) == 0;
        if (ok) { sent += n; set_status(job->address, 0, 0, sent, total); }
    }
    if (ok) ok = command(job->address, 0x24, NULL, 0, NULL, 0) == 0;
    set_status(job->address, !ok, ok, sent, total);
    free(job->image);
    free(job);
    return NULL;
}

/* ---- exports ---- */

int LoadFirmware(const uint16_t *file_path, const uint16_t *ip_address)
{
    char *path = local_path(from_bstr(file_path)), *address = from_bstr(ip_address);
    load_job *job = calloc(1, sizeof *job);
    snprintf(job->address, sizeof job->address, "%s", address);
    FILE *f = fopen(path, "rb");
    if (f) {
        fseek(f, 0, SEEK_END);
        job->size = ftell(f);
        fseek(f, 0, SEEK_SET);
        job->image = malloc(job->size > 0 ? job->size : 1);
        if (fread(job->image, 1, job->size, f) != (size_t)job->size) job->size = 0;
        fclose(f);
    }
    pthread_t thread;
    int started = 0;
    if (job->size >= FLASHHEADER_MAX_SIZE) {
        set_status(address, 0, 0, 0, job->size - FLASHHEADER_MAX_SIZE);
        started = pthread_create(&thread, NULL, load_thread, job) == 0;
        if (started) pthread_detach(thread);
    }
    if (!started) {
        set_status(address, 1, 0, 0, 0);   /* no image to send: the load failed */
        free(job->image);
        free(job);
    }
    free(path); free(address);
    return started;
}

/* The header of a firmware file, or of the instrument at that address; every field empty when neither answers. */
uint16_t *GetHeaderXML(const uint16_t *location)
{
    char *where = from_bstr(location);
    flash_header h;
    int found = 0;
    memset(&h, 0, sizeof h);
    char *file = local_path(strdup(where));
    FILE *f = fopen(file, "rb");
    free(file);
    if (f) {
        unsigned char b[FLASHHEADER_MAX_SIZE] = { 0 };
        found = fread(b, 1, sizeof b, f) > 0;
        fclose(f);
        if (found) parse_fixed(b, &h);
    } else {
        found = device_header(where, &h);
    }
    free(where);

    char name[512], version[512], serial[512], xml[2048];
    if (!found)
        return to_bstr("<?xml version='1.0'?><HeaderInformation><SerialNumber></SerialNumber><Version></Version>"
                       "<ProductID></ProductID><CPUID></CPUID><ProductName></ProductName><IMGcheckField></IMGcheckField>"
                       "<FILEcheckField></FILEcheckField></HeaderInformation>");
    xml_text(name, sizeof name, h.prod_name);
    xml_text(version, sizeof version, h.version);
    xml_text(serial, sizeof serial, h.serial);
    snprintf(xml, sizeof xml,
             "<?xml version='1.0'?><HeaderInformation><SerialNumber>%s</SerialNumber><Version>%s</Version>"
             "<ProductID>%u</ProductID><CPUID>%u</CPUID><ProductName>%s</ProductName><IMGcheckField>%08X</IMGcheckField>"
             "<FILEcheckField>%08X</FILEcheckField></HeaderInformation>",
             serial, version, h.prod_id_ext & 0xFF, h.product_id & 0xFF, name, h.img_check, h.file_check);
    return to_bstr(xml);
}

uint16_t *GetStatusXML(void)
{
    static const char *item = "<Device><IPAddress>%s</IPAddress><Error>%d</Error><Completed>%d</Completed>"
                              "<CyclePower>%d</CyclePower><BytesSent>%ld</BytesSent><TotalBytes>%ld</TotalBytes></Device>";
    char *xml = malloc(64 + MAX_LOADS * 320);
    int o = sprintf(xml, "<?xml version='1.0'?><LoadingStatus>");
    pthread_mutex_lock(&loads_lock);
    for (int i = 0; i < load_count; i++) {
        char address[128];
        xml_text(address, sizeof address, loads[i].address);
        o += sprintf(xml + o, item, address, loads[i].error, loads[i].completed, loads[i].cycle_power,
                     loads[i].bytes_sent, loads[i].total_bytes);
    }
    pthread_mutex_unlock(&loads_lock);
    strcpy(xml + o, "</LoadingStatus>");
    uint16_t *result = to_bstr(xml);
    free(xml);
    return result;
}

void VisualIdentify(const uint16_t *ip_address, int seconds)
{
    char *address = from_bstr(ip_address);
    unsigned char data[4], ack[64];
    put32(data, (uint32_t)seconds);
    command(address, 0x28, data, 4, ack, sizeof ack);
    free(address);
}

void SetSerialNumber(const uint16_t *ip_address, const uint16_t *serial_number)
{
    char *address = from_bstr(ip_address), *serial = from_bstr(serial_number);
    unsigned char ack[64];
    command(address, 0x30, (const unsigned char *)serial, (int)strlen(serial), ack, sizeof ack);
    free(address); free(serial);
}
