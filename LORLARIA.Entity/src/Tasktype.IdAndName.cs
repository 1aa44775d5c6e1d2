/*
 * Pairs a task type id with its name text.
 */
namespace LORLARIA.Entity
{
    public class Tasktype
    {
        public long ID { get; set; }
        public string TaskType { get; set; }
    }
}
