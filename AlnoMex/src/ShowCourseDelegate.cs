/*
 * Declares a delegate type that takes no arguments and returns nothing.
 */
namespace AlnoMex
{
    public delegate void ShowCourseDelegate();
}
