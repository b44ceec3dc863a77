namespace FacilityInspection
{
    /// <summary>
    /// 表示倍率リストの一項目（DamagePictureControl の倍率一覧）
    /// </summary>
    public class f<T>
    {
        public f(T scale)
        {
            Scale = scale;
        }

        public T Scale { get; }
    }
}
