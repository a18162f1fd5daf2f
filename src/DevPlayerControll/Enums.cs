/*
 * Declares the enums eChapters, with two values, eChapterStage, with five, and an empty
 * ExerciseTypeEnum.
 */
namespace DevPlayerControll
{
    public enum eChapters
    {
        Chapter01,
        Chapter02
    }

    public enum eChapterStage
    {
        Stage01,
        Stage02,
        Stage03,
        Stage04,
        Stage05
    }

    public enum ExerciseTypeEnum
    {
    }
}
