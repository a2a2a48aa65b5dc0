/*
 * Stand-in for the PC-I/AC5 card and its native driver pciac5_unmanaged.dll, for machines that
 * have neither. It keeps each simulated card's registers in memory, so the library and the
 * program run against it as against a card. Built as libpciac5_unmanaged.so, the name Mono
 * loads for pciac5_unmanaged.dll.
 *
 * The number of cards comes from the environment variable PCIAC5_CARDS (1 when it is not set).
 * Each card has, for bus 0 and bus 1, a configuration register (a set bit is an output point)
 * and a states register, both 32 bits wide. A write of states changes only the points (bits
 * 0-23) that are configured as outputs, and always the LED bits 24-31.
 */
#include <stdint.h>
#include <stdlib.h>

#define MAX_CARDS 16
#define BUS_COUNT 2
#define POINT_BITS 0x00FFFFFFu
#define STATUS_SUCCESS 0
#define STATUS_NO_DEVICE 10000

typedef struct
{
    uint32_t config[BUS_COUNT];
    uint32_t states[BUS_COUNT];
} card_t;

static card_t cards[MAX_CARDS];
static int initialized;

int O22Pciac5_CountCards(void)
{
    const char *text = getenv("PCIAC5_CARDS");
    int count = text ? atoi(text) : 1;
    if (count < 0)
        return 0;
    return count > MAX_CARDS ? MAX_CARDS : count;
}

void *O22Pciac5_Open(int cardIndex)
{
    if (!initialized)
    {
        /* The configuration registers start at 0 (all points inputs); the states registers start
           at all ones, which the library inverts: all points off. */
        for (int i = 0; i < MAX_CARDS; i++)
            for (int bus = 0; bus < BUS_COUNT; bus++)
                cards[i].states[bus] = 0xFFFFFFFFu;
        initialized = 1;
    }
    if (cardIndex < 0 || cardIndex >= O22Pciac5_CountCards())
        return NULL;
    return &cards[cardIndex];
}

static card_t *card_of(void *handle)
{
    for (int i = 0; i < MAX_CARDS; i++)
        if (handle == &cards[i])
            return i < O22Pciac5_CountCards() ? &cards[i] : NULL;
    return NULL;
}

uint8_t O22Pciac5_IsHandleValid(void *handle)
{
    return card_of(handle) != NULL;
}

int O22Pciac5_Close(void *handle)
{
    return card_of(handle) ? STATUS_SUCCESS : STATUS_NO_DEVICE;
}

int O22Pciac5_Write(void *handle, uint8_t isIoStates, uint32_t busIndex, uint32_t data)
{
    card_t *card = card_of(handle);
    if (!card || busIndex >= BUS_COUNT)
        return STATUS_NO_DEVICE;
    if (isIoStates)
    {
        uint32_t writable = (card->config[busIndex] & POINT_BITS) | ~POINT_BITS;
        card->states[busIndex] = (card->states[busIndex] & ~writable) | (data & writable);
    }
    else
    {
        card->config[busIndex] = data;
    }
    return STATUS_SUCCESS;
}

int O22Pciac5_Read(void *handle, uint8_t isIoStates, uint32_t busIndex, uint32_t *data)
{
    card_t *card = card_of(handle);
    if (!card || busIndex >= BUS_COUNT)
        return STATUS_NO_DEVICE;
    *data = isIoStates ? card->states[busIndex] : card->config[busIndex];
    return STATUS_SUCCESS;
}
