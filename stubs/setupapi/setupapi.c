/*
 * Stand-in for Windows' setupapi.dll, with the calls that DeviceManagement makes. The device
 * interfaces present are the camera stand-in's: in DFU mode one, the Stellaris DFU device
 * (VID_1CBE&PID_00FF); in any other mode, or with no camera, none.
 */
#include <stdint.h>
#include "../camera_mode.h"

#define DFU_DEVICE_PATH "\\\\?\\usb#vid_1cbe&pid_00ff#0#{a5dcbf10-6530-11d2-901f-00c04fb951ed}"

typedef struct
{
    int count;
} device_info_set;

void *SetupDiGetClassDevs(const void *class_guid, void *enumerator, void *hwnd_parent, int flags)
{
    device_info_set *set = malloc(sizeof *set);
    if (set)
        set->count = camera_in_mode("dfu");
    return set;
}

int SetupDiEnumDeviceInterfaces(device_info_set *set, void *device_info, const void *class_guid, int index, void *interface_data)
{
    return set && index < set->count;
}

/* The detail is a DWORD cbSize followed by the device path. */
int SetupDiGetDeviceInterfaceDetail(device_info_set *set, void *interface_data, uint8_t *detail, int size, int *required, void *device_info)
{
    int needed = 4 + (int)sizeof DFU_DEVICE_PATH;
    if (required)
        *required = needed;
    if (!detail || size < needed)
        return 0;
    memcpy(detail + 4, DFU_DEVICE_PATH, sizeof DFU_DEVICE_PATH);
    return 1;
}

int SetupDiDestroyDeviceInfoList(device_info_set *set)
{
    free(set);
    return 1;
}
