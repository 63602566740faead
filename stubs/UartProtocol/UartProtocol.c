/*
 * Stand-in for UartProtocol.dll, the native upgrade protocol library that NorroTor loads through
 * UartProtocolHelper, and for the reader module behind it; neither can be had here.
 * It plays one module in boot mode whose flash is an array in memory: each call does to that flash
 * what Form1 asks of the module, and a write takes the time its bytes need on the link. src/NorroTor.csproj builds it with gcc into libUartProtocol.so
 * where it is not on Windows, and lays it beside NorroTor.exe.
 */
#include <string.h>
#include <unistd.h>

#define DEVICE_OK 0
#define DEVICE_ERROR_TIMEOUT 1 /* UartProtocolHelper.DEVICE_ERROR_TIMEOUT: nothing answers */
#define DEVICE_ERROR_REFUSED 2 /* the range is outside the flash */
#define DEVICE_ERROR_CHECKSUM 3 /* the flash does not hold what the checksum says */

/* The largest file (MAX_BIN_FILE_SIZE in Form1) from 0x1800, with the last 48-byte block. */
#define MAX_BIN_FILE_SIZE 2080768
#define FLASH_SIZE (0x1800 + MAX_BIN_FILE_SIZE + 48)

/* The module's link: 115200 baud, 10 bits a byte on the wire. */
#define LINK_BAUD 115200

static const char BOOTLOADER_VERSION[] = "UartProtocol stand-in boot V1.0";
static unsigned char flash[FLASH_SIZE];
static int linkOpen = 0;

int DeviceInitCommunicate(int port, int baud)
{
    (void)port;
    (void)baud;
    linkOpen = 1;
    return DEVICE_OK;
}

int DeviceExitCommunicate(void)
{
    linkOpen = 0;
    return DEVICE_OK;
}

int GetBootladerVersion(unsigned char addr, unsigned char *reply, unsigned char *replyLen, unsigned char param)
{
    (void)addr;
    (void)param;
    if (!linkOpen)
    {
        return DEVICE_ERROR_TIMEOUT;
    }
    memcpy(reply, BOOTLOADER_VERSION, sizeof BOOTLOADER_VERSION - 1);
    /* Form1 puts the terminator at reply[replyLen + 2], right after the text. */
    *replyLen = (unsigned char)(sizeof BOOTLOADER_VERSION - 1 - 2);
    return DEVICE_OK;
}

int EarseFlashApp(unsigned char addr)
{
    (void)addr;
    if (!linkOpen)
    {
        return DEVICE_ERROR_TIMEOUT;
    }
    memset(flash, 0xFF, sizeof flash);
    return DEVICE_OK;
}

static int inFlash(long long start, long long size)
{
    return start >= 0 && start + size <= FLASH_SIZE;
}

static int writeFlash(int address, unsigned char length, const unsigned char *data)
{
    if (!linkOpen)
    {
        return DEVICE_ERROR_TIMEOUT;
    }
    if (!inFlash(address, length))
    {
        return DEVICE_ERROR_REFUSED;
    }
    usleep(length * 10 * 1000000L / LINK_BAUD);
    memcpy(flash + address, data, length);
    return DEVICE_OK;
}

int WriteFlash(unsigned char addr, int address, unsigned char length, const unsigned char *data, unsigned char dataLength)
{
    (void)addr;
    (void)dataLength;
    return writeFlash(address, length, data);
}

int WriteFlashForTooBigFile(unsigned char addr, int address, unsigned char length, const unsigned char *data, unsigned char dataLength)
{
    (void)addr;
    (void)dataLength;
    return writeFlash(address, length, data);
}

/* The module adds up flash[start + i] ^ 0x86 for i below size and compares it with checkSum. */
static int checkFlash(int start, unsigned int size, unsigned int checkSum)
{
    unsigned int sum = 0;
    unsigned int i;
    if (!linkOpen)
    {
        return DEVICE_ERROR_TIMEOUT;
    }
    if (!inFlash(start, size))
    {
        return DEVICE_ERROR_REFUSED;
    }
    for (i = 0; i < size; i++)
    {
        sum += flash[start + i] ^ 0x86;
    }
    return sum == checkSum ? DEVICE_OK : DEVICE_ERROR_CHECKSUM;
}

int CheckBootloader(unsigned char addr, int start, unsigned int size, unsigned int checkSum)
{
    (void)addr;
    return checkFlash(start, size, checkSum);
}

int CheckBootloaderForTooBigFile(unsigned char addr, int start, unsigned int size, unsigned int checkSum)
{
    (void)addr;
    return checkFlash(start, size, checkSum);
}

int SwitchApp(unsigned char addr)
{
    (void)addr;
    return linkOpen ? DEVICE_OK : DEVICE_ERROR_TIMEOUT;
}
