/*
 * Stand-in for w32Config.dll, the maker's native library that packs and unpacks the payloads of the
 * camera's configuration, firmware parameter and diagnostic packets. Built as libw32Config.so, the
 * name under which Mono finds w32Config.dll; only the functions that USBComm calls are here.
 *
 * Configuration area (32 bytes): byte 0 and 1 hold one bit a flag, byte 2 the resolution,
 * bytes 3 to 7 the five colour values and bytes 8 to 10 the three config buttons.
 * Parameter packets: each value a 16-bit little-endian number at offset 2 * its place in its group.
 * Diagnostic packets: sub-command at 0, request kind at 1, start (1) or stop (0) at 7, where the
 * camera also answers the test's result.
 */
#include <stdint.h>
#include <string.h>

#define BIT(b, at)  ((b)[(at) / 8] >> ((at) % 8) & 1)
#define PUT(b, at, on)  ((b)[(at) / 8] = (uint8_t)((on) ? (b)[(at) / 8] | 1 << ((at) % 8) : (b)[(at) / 8] & ~(1 << ((at) % 8))))

/* a flag: its setter turns it on */
#define FLAG(set, get, at) \
    int set(uint8_t *b) { PUT(b, at, 1); return 0; } \
    int get(const uint8_t *b) { return BIT(b, at); }

/* a flag whose setter takes on (non-zero) or off */
#define FLAG_OF(set, get, at) \
    int set(uint8_t *b, int on) { PUT(b, at, on); return 0; } \
    int get(const uint8_t *b) { return BIT(b, at); }

/* a value in a byte of its own */
#define VALUE(set, get, at) \
    int set(uint8_t *b, int value) { b[at] = (uint8_t)value; return 0; } \
    int get(const uint8_t *b) { return b[at]; }

/* a firmware parameter, unsigned or signed */
#define PARAM(set, get, k) \
    int set(uint8_t *b, int value) { b[2 * (k)] = (uint8_t)value; b[2 * (k) + 1] = (uint8_t)(value >> 8); return 0; } \
    int get(const uint8_t *b) { return (uint16_t)(b[2 * (k)] | b[2 * (k) + 1] << 8); }
#define SIGNED_PARAM(set, get, k) \
    int set(uint8_t *b, int value) { b[2 * (k)] = (uint8_t)value; b[2 * (k) + 1] = (uint8_t)(value >> 8); return 0; } \
    int get(const uint8_t *b) { return (int16_t)(b[2 * (k)] | b[2 * (k) + 1] << 8); }

/* a diagnostic test: sub-command, request kind, start */
#define TEST(name, sub, request) \
    int name(uint8_t *b) { b[0] = sub; b[1] = request; b[7] = 1; return 0; }
#define STATUS(name) \
    int name(const uint8_t *b) { return b[7]; }

enum { DIAG_READ_REQUEST = 0, DIAG_WRITE_REQUEST = 1 };
enum { RES_240 = 1, RES_320 = 2, RES_640 = 3 };
enum { RESOLUTION = 2, COLOR_VALUES = 3, CONFIG_BUTTONS = 8 };     /* bytes of the configuration area */

int CONFIG__i32PrimeCfg(uint8_t *dst, const uint8_t *src, int32_t length) { memcpy(dst, src, length); return 0; }

/* configuration flags, bits 0 to 15 */
FLAG(CONFIG__i32SetBlackHot, CONFIG__i32GetBlackHot, 0)
FLAG(CONFIG__i32SetRedhot, CONFIG__i32GetRedhot, 1)
FLAG(CONFIG__i32SetColor1, CONFIG__i32GetColor1, 2)
FLAG(CONFIG__i32SetColor2, CONFIG__i32GetColor2, 3)
FLAG(CONFIG__i32SetColor3, CONFIG__i32GetColor3, 4)
FLAG(CONFIG__i32SetColor4, CONFIG__i32GetColor4, 5)
FLAG(CONFIG__i32SetColor5, CONFIG__i32GetColor5, 6)
FLAG(CONFIG__i32SetInstaalert, CONFIG__i32GetInstaalert, 7)
FLAG(CONFIG__i32Set2XZoom, CONFIG__i32Get2XZoom, 8)
FLAG(CONFIG__i32Set4XZoom, CONFIG__i32Get4XZoom, 9)
FLAG(CONFIG__i32SetNFOV, CONFIG__i32GetNFOV, 10)
FLAG(CONFIG__i32SetButtonBackLight, CONFIG__i32GetButtonBackLight, 11)
FLAG(CONFIG__i32SetAcoustic, CONFIG__i32GetAcoustic, 12)
FLAG_OF(CONFIG__i32SetAutoShutdown, CONFIG__i32GetAutoShutdown, 13)
FLAG_OF(CONFIG__i32SetButtonBacklightAutocontrol, CONFIG__i32GetButtonBacklightAutocontrol, 14)
FLAG_OF(CONFIG__i32SetEVFBrightnessAutocontrol, CONFIG__i32IsEVFBrightnessAutocontrol, 15)

/* resolution: one of three */
int CONFIG__i32SetCameraRes240(uint8_t *b) { b[RESOLUTION] = RES_240; return 0; }
int CONFIG__i32SetCameraRes320(uint8_t *b) { b[RESOLUTION] = RES_320; return 0; }
int CONFIG__i32SetCameraRes640(uint8_t *b) { b[RESOLUTION] = RES_640; return 0; }
int CONFIG__i32IsResolution240(const uint8_t *b) { return b[RESOLUTION] == RES_240; }
int CONFIG__i32IsResolution320(const uint8_t *b) { return b[RESOLUTION] == RES_320; }
int CONFIG__i32IsResolution640(const uint8_t *b) { return b[RESOLUTION] == RES_640; }

/* configuration values */
VALUE(CONFIG__i32SetColor1Value, CONFIG__i32GetColor1Value, COLOR_VALUES)
VALUE(CONFIG__i32SetColor2Value, CONFIG__i32GetColor2Value, COLOR_VALUES + 1)
VALUE(CONFIG__i32SetColor3Value, CONFIG__i32GetColor3Value, COLOR_VALUES + 2)
VALUE(CONFIG__i32SetColor4Value, CONFIG__i32GetColor4Value, COLOR_VALUES + 3)
VALUE(CONFIG__i32SetColor5Value, CONFIG__i32GetColor5Value, COLOR_VALUES + 4)
VALUE(CONFIG__i32SetConfigButton1, CONFIG__i32GetConfigButton1, CONFIG_BUTTONS)
VALUE(CONFIG__i32SetConfigButton2, CONFIG__i32GetConfigButton2, CONFIG_BUTTONS + 1)
VALUE(CONFIG__i32SetConfigButton3, CONFIG__i32GetConfigButton3, CONFIG_BUTTONS + 2)

/* firmware parameters */
PARAM(CONFIG__i32SetBATLevel1, CONFIG__i32GetBATLevel1, 0)
PARAM(CONFIG__i32SetBATLevel2, CONFIG__i32GetBATLevel2, 1)
PARAM(CONFIG__i32SetBATLevel3, CONFIG__i32GetBATLevel3, 2)
PARAM(CONFIG__i32SetBATLevel4, CONFIG__i32GetBATLevel4, 3)
PARAM(CONFIG__i32SetBATLowBat, CONFIG__i32GetBATLowBat, 4)
PARAM(CONFIG__i32SetBATShutDown, CONFIG__i32GetBATShutDown, 5)
SIGNED_PARAM(CONFIG__i32SetTemperatureHighWarning, CONFIG__i32GetTemperatureHighWarning, 0)
SIGNED_PARAM(CONFIG__i32SetTemperatureHighShutdown, CONFIG__i32GetTemperatureHighShutdown, 1)
SIGNED_PARAM(CONFIG__i32SetHeaterOn, CONFIG__i32GetHeaterOn, 2)
SIGNED_PARAM(CONFIG__i32SetHeaterOff, CONFIG__i32GetHeaterOff, 3)
PARAM(CONFIG__i32SetEVFBRIGHTLVL1, CONFIG__i32GetEVFBRIGHTLVL1, 0)
PARAM(CONFIG__i32SetEVFBRIGHTLVL2, CONFIG__i32GetEVFBRIGHTLVL2, 1)
PARAM(CONFIG__i32SetEVFBRIGHTLVL3, CONFIG__i32GetEVFBRIGHTLVL3, 2)
PARAM(CONFIG__i32SetEVFBRIGHTLVL4, CONFIG__i32GetEVFBRIGHTLVL4, 3)
PARAM(CONFIG__i32SetEVFBRIGHTLVL5, CONFIG__i32GetEVFBRIGHTLVL5, 4)
PARAM(CONFIG__i32SetAutoShutDownTime, CONFIG__i32GetAutoShutDownTime, 0)
PARAM(CONFIG__i32SetDefaultVolumeLvl, CONFIG__i32GetDefaultVolumeLvl, 1)
PARAM(CONFIG__i32SetAutoEVFBRIGHTLVL1, CONFIG__i32GetAutoEVFBRIGHTLVL1, 0)
PARAM(CONFIG__i32SetAutoEVFBRIGHTLVL2, CONFIG__i32GetAutoEVFBRIGHTLVL2, 1)
PARAM(CONFIG__i32SetAutoEVFBRIGHTLVL3, CONFIG__i32GetAutoEVFBRIGHTLVL3, 2)
PARAM(CONFIG__i32SetAutoEVFBRIGHTLVL4, CONFIG__i32GetAutoEVFBRIGHTLVL4, 3)
PARAM(CONFIG__i32SetAutoBTNBRIGHTLVL1, CONFIG__i32GetAutoBTNBRIGHTLVL1, 0)
PARAM(CONFIG__i32SetAutoBTNBRIGHTLVL2, CONFIG__i32GetAutoBTNBRIGHTLVL2, 1)
PARAM(CONFIG__i32SetAutoBTNBRIGHTLVL3, CONFIG__i32GetAutoBTNBRIGHTLVL3, 2)
PARAM(CONFIG__i32SetAutoBTNBRIGHTLVL4, CONFIG__i32GetAutoBTNBRIGHTLVL4, 3)
PARAM(CONFIG__i32SetMaximumAmbientLight, CONFIG__i32GetMaximumAmbientLight, 0)

/* diagnostics */
TEST(CONFIG__i32Test5VRail, 1, DIAG_WRITE_REQUEST)
TEST(CONFIG__i32TestHeaterOnOff, 2, DIAG_WRITE_REQUEST)
TEST(CONFIG__i32TestADC, 4, DIAG_READ_REQUEST)
TEST(CONFIG__i32TestEVFBright, 6, DIAG_WRITE_REQUEST)
TEST(CONFIG__i32TestBTNBright, 7, DIAG_WRITE_REQUEST)
TEST(CONFIG__i32TestTone, 8, DIAG_WRITE_REQUEST)
TEST(CONFIG__i32TestVol, 9, DIAG_WRITE_REQUEST)
TEST(CONFIG__i32TestEVFIICW, 10, DIAG_WRITE_REQUEST)
TEST(CONFIG__i32TestAMLIIICW, 11, DIAG_WRITE_REQUEST)
TEST(CONFIG__i32TestTempIICW, 12, DIAG_WRITE_REQUEST)
int CONFIG__i32DiagStopTest(uint8_t *b) { b[7] = 0; return 0; }
STATUS(CONFIG__i32Get5VRailSts)
STATUS(CONFIG__i32GetHeaterOnOffTestSts)
STATUS(CONFIG__i32EVFIICSts)
STATUS(CONFIG__i32AMLIIICSts)
STATUS(CONFIG__i32TempIICSts)
int CONFIG__i32GetADCGetRawVal(const uint8_t *b) { return (uint16_t)(b[7] | b[8] << 8); }
