/*
 * Stand-in for TI's lmdfu.dll, with the calls that SWupgrade makes: it finds the camera stand-in
 * when it is in DFU mode, and a close with reset restarts the camera into bulk mode.
 */
#include "../camera_mode.h"

enum { DFU_OK = 0, DFU_ERR_NOT_FOUND = -3 };

static int device;

int LMDFUInit(void)
{
    return DFU_OK;
}

int LMDFUDeviceOpen(int index, void *device_info, void **handle)
{
    if (index != 0 || !camera_in_mode("dfu"))
        return DFU_ERR_NOT_FOUND;
    *handle = &device;
    return DFU_OK;
}

int LMDFUDeviceClose(void *handle, int reset)
{
    if (reset)
        camera_set_mode("bulk");
    return DFU_OK;
}
