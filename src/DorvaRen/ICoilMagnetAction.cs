using AgentAttributeInCSharp;
using UnityEngine;

namespace DorvaRen
{
    public interface ICoilMagnetAction : IBaseMagnetAction
    {
        /// <summary>
        /// 获取线圈区域在某个磁铁作用下的磁通量
        /// </summary>
        /// <param name="magId">磁场磁铁组件的ID</param>
        /// <param name="area">估算面积, 目前采用了均匀采样求和的方式计算面积</param>
        /// <param name="normal_direction">区域的法向量(当需要获取点的法向量时输入Zero)</param>
        /// <param name="sample_points">区域中采样点的位置列表, 多为局部坐标***</param>
        /// <returns>区域穿过的磁通量</returns>
        double GetCoilMagneticFlux(string magId, double area, Vector3 normal_direction, Vector3[] sample_points);

        /// <summary>
        /// 获取线圈经过一段时间磁通变化后产生的电压
        /// </summary>
        /// <param name="delta_flux">变化前后的磁通量之差</param>
        /// <param name="delta_time">经过的时间</param>
        /// <param name="loop_count">线圈的匝数</param>
        /// <returns></returns>
        double GetCoilMagneticVoltage(double delta_flux, double delta_time, int loop_count);
    }

}
