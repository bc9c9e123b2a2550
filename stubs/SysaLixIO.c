/* Stand-in for the IO board and its vendor library SysaLixIO.dll: a board with 16 inputs wired
   back to its 16 outputs and 4 lamps, kept in memory for the whole process. */
#include <stdbool.h>
#include <stdio.h>

#define PORTS 16
#define LAMPS 4

static bool opened;
static int outputs[PORTS];

bool OpenDevice(const char *com, int baudRate)
{
    if (com == NULL || com[0] == '\0' || baudRate <= 0) return false;
    opened = true;
    return true;
}

bool CloseDevice(void)
{
    if (!opened) return false;
    opened = false;
    return true;
}

bool GetAllInputSignal(int *buffer, int *len)
{
    if (!opened) return false;
    for (int i = 0; i < PORTS; i++) buffer[i] = outputs[i];
    *len = PORTS;
    return true;
}

bool GetInputOutputSignal(int *inputBuffer, int *inputLen, int *outputBuffer, int *outputLen)
{
    if (!GetAllInputSignal(inputBuffer, inputLen)) return false;
    for (int i = 0; i < PORTS; i++) outputBuffer[i] = outputs[i];
    *outputLen = PORTS;
    return true;
}

bool SetOutputSignal(int port, int value)
{
    if (!opened || port < 0 || port >= PORTS) return false;
    outputs[port] = value;
    return true;
}

bool SetAllOutputSignal(int *ports, int *values, int len)
{
    bool ok = opened;
    for (int i = 0; ok && i < len; i++) ok = SetOutputSignal(ports[i], values[i]);
    return ok;
}

bool SetLight(int port, int value)
{
    if (!opened || port < 0 || port >= LAMPS) return false;
    fprintf(stderr, "lamp %d: %d\n", port, value);
    return true;
}

bool CloseLight(int port)
{
    return SetLight(port, 0);
}
