/// <summary>
/// S is 0 and D is 4, so a lower value means a better grade and comparisons run inverted.
/// </summary>
public enum ScoreGrade
{
    GradeS = 0,//战斗等级评价――6星(1
    GradeA = 1,//战斗等级评价――5星(13
    GradeB = 2,//战斗等级评价――4星(1
    GradeC = 3,//战斗等级评价――3星(1
    GradeD = 4,//战斗等级评价――2星(1
}
