namespace Program.Scripts.Domains.Library
{
    public interface IEntityFilter<T>
    {
        /// <summary>
        /// エンティティがフィルタ条件を満たしているか？
        /// </summary>
        /// <param name="entity">フィルタ条件を満たしているか調べたいエンティティ</param>
        /// <returns>満たしているならtrue</returns>
        bool IsSatisfiedBy(T entity);
    }
}
