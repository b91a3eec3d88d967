-- Goes once through the jobs of the agent components; run it with the LuaHost example.
local bar = engine:CreateMagnetComponent(1, '{"position":{"x":0,"y":0,"z":0},"length":0.1,"strength":100}')
local probeId = engine:CreateMagnetComponent(4, '{"position":{"x":0.3,"y":0,"z":0}}')
print("bar magnet", bar, "probe", probeId)

probe:BindComponent(probeId)
probe:BindMagnetChangeFunction(function(self, id, field)
    print("probe changed", id, field)
end)

print("field at (0.25, 0, 0)", engine:GetMagneticField(Vector3(0.25, 0, 0)))

magnet:BindComponent(bar)
print("magnet", magnet.ID, magnet.Type, magnet.Properties)
magnet.Properties = '{"position":{"x":0.1,"y":0,"z":0}}'
print("moved", magnet.Properties)

local coilId = engine:CreateMagnetComponent(3, '{"position":{"x":0.1,"y":0,"z":0.2},"normal":{"x":0,"y":0,"z":1}}')
coil:BindComponent(coilId)
local flux = coil:GetCoilMagneticFlux(bar, 0.01, Vector3(1, 0, 0), { Vector3(0, 0, 0), Vector3(0.01, 0, 0) })
print("flux", flux)
print("voltage over", Time.deltaTime, "s", coil:GetCoilMagneticVoltage(flux, 100))

print("rotation angle", engine:GetRotationAngle(1, 1, 1, 1))
print("destroyed", engine:DestroyMagnetComponent(bar), engine:DestroyMagnetComponent(bar))
print("field at (0.25, 0, 0)", engine:GetMagneticField(Vector3(0.25, 0, 0)))
