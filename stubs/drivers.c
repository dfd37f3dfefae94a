/* Stand-in for the vendor camera driver DLLs (RvcLib, SunplusCamera, HotTab, CamFlash): no camera
 * or flash LED is attached here. Holds only the functions that the library calls; each call writes
 * one line, its name and its arguments, to the file that ZENMEVAN_DRIVER_LOG names, else to
 * standard error. Built once per DLL name by stubs/DirectShowLib/DirectShowLib.csproj. */
#include <stdarg.h>
#include <stdio.h>
#include <stdlib.h>

static int instances;

static void logcall(const char *format, ...)
{
    const char *path = getenv("ZENMEVAN_DRIVER_LOG");
    FILE *out = path && *path ? fopen(path, "a") : stderr;
    va_list args;
    if (!out)
        return;
    va_start(args, format);
    vfprintf(out, format, args);
    va_end(args);
    fputc('\n', out);
    if (out != stderr)
        fclose(out);
}

/* RvcLib.dll */
int RvcLib_Initialize(int log, int libType)
{
    logcall("RvcLib_Initialize %d %d", log, libType);
    return 1;
}

int UVC_Open(int index)
{
    logcall("UVC_Open %d -> %d", index, ++instances);
    return instances;
}

int UVC_Close(int devInst)
{
    logcall("UVC_Close %d", devInst);
    return 1;
}

int UVC_I2CGenericWrite(int devInst, unsigned char slave, unsigned int length, const unsigned char *data)
{
    char bytes[3 * 256] = "";
    for (unsigned int i = 0; i < length && i < 256; i++)
        sprintf(bytes + 3 * i, " %02x", data[i]);
    logcall("UVC_I2CGenericWrite %d 0x%02x%s", devInst, slave, bytes);
    return 1;
}

/* SunplusCamera.dll */
int SunplusCam_Init(unsigned char icName, int index)
{
    logcall("SunplusCam_Init %d %d", icName, index);
    return 0;
}

int SetASICRegister(unsigned char slaveID, unsigned int addr, unsigned char value)
{
    logcall("SetASICRegister 0x%02x 0x%04x 0x%02x", slaveID, addr, value);
    return 0;
}

int SetSensorRegister(unsigned char slaveID, unsigned int addr, unsigned int value)
{
    logcall("SetSensorRegister 0x%02x 0x%04x 0x%02x", slaveID, addr, value);
    return 0;
}

/* HotTab.dll */
int WinIO_WebcamFlashOn(void)
{
    logcall("WinIO_WebcamFlashOn");
    return 1;
}

int WinIO_WebcamFlashOff(void)
{
    logcall("WinIO_WebcamFlashOff");
    return 1;
}

/* CamFlash.dll */
int CAM_Initialization(int index)
{
    logcall("CAM_Initialization %d", index);
    return 0;
}

int CAM_UnInitialization(void)
{
    logcall("CAM_UnInitialization");
    return 0;
}

int CAM_SetLEDOn(void)
{
    logcall("CAM_SetLEDOn");
    return 0;
}

int CAM_SetLEDOff(void)
{
    logcall("CAM_SetLEDOff");
    return 0;
}
