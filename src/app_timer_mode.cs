/*
 * Names the modes a timer can run in, as plain enum values numbered from zero in declaration
 * order.
 */
namespace DMX512control
{
    internal enum app_timer_mode {
        TIMER_OPEN_VCOM,
        TIMER_GET_R_RATE,
        TIMER_DEMO_1,
        TIMER_DEMO_2,
        TIMER_DEMO_3,
        TIMER_DEMO_4,
        TIMER_DEMO_5,
        TIMER_LIGHT_SHOW,
        TIMER_DISCOVERY_START,
        TIMER_DISCOVERY_CONTINU,
        TIMER_WRITE_MONITORED_DATA
    }
}
